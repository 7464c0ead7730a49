namespace Framework.Application.Data
{
    /// <summary>
    /// Non-generic view of a data context.
    /// </summary>
    public interface IDataContext
    {
    }
}
