namespace Framework.Application.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a generic data source.
    /// </summary>
    public interface IDataSource : IDataSourceElement
    {
        /// <summary>
        /// Returns the connection of this data source.
        /// </summary>
        IConnection GetConnection();

        /// <summary>
        /// Returns all data entities associated with this data source.
        /// </summary>
        IList<IDataEntity> GetEntities();
    }
}
