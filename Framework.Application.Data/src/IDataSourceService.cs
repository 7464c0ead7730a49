namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a service to discover a database on a server.
    /// </summary>
    public interface IDataSourceService : IProviderService, ILoggable
    {
        /// <summary>
        /// Determs if a data source is available.
        /// </summary>
        bool IsAvailable(IDataSource source);

        /// <summary>
        /// Creates a concenate data definition for this source service and the given source.
        /// </summary>
        IDataDefinition CreateDataDefinition(IDataSource source);

        /// <summary>
        /// Creates a concenate data manipulation for this source service and the given source.
        /// </summary>
        IDataManipulation CreateDataManipulation(IDataSource source);
    }
}
