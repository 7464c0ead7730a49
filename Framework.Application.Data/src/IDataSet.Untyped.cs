namespace Framework.Application.Data
{
    /// <summary>
    /// Non-generic view of a data set.
    /// </summary>
    public interface IDataSet
    {
    }
}
