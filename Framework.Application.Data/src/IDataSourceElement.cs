namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a generic data element with data source awareness.
    /// </summary>
    public interface IDataSourceElement : IDataElement
    {
        /// <summary>
        /// Returns the data source of this element.
        /// </summary>
        IDataSource GetDataSource();
    }
}
