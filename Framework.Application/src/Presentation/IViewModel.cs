namespace Framework.Presentation
{
    /// <summary>
    /// Marks a view model, the data context a view is given.
    /// </summary>
    public interface IViewModel
    {
    }
}
