namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a service to build a connection string.
    /// </summary>
    public interface IConnectionStringBuilder : IProviderService, ILoggable
    {
        /// <summary>
        /// Builds a connection string by content.
        /// </summary>
        string Build(IConnection connection);

        /// <summary>
        /// Builds a connection string from a data source instead of from a bare connection.
        /// </summary>
        string Build(IDataSource content);
    }
}
