namespace Framework.Presentation
{
    /// <summary>
    /// View model of one data row.
    /// </summary>
    public interface IDataRowViewModel : IViewModel
    {
    }
}
