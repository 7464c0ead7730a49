namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents the service to answer questions concerning the connection to a data source.
    /// </summary>
    public interface IConnectionService : IProviderService, ILoggable
    {
        /// <summary>
        /// Gets or sets a value that integrates filtering capability.
        /// </summary>
        bool CanFilter { get; }
        /// <summary>
        /// Gets or sets a value that determines if single or multiple entities.
        /// </summary>
        bool MultiTable { get; }

        /// <summary>
        /// Determines if a connection is available.
        /// </summary>
        bool IsAvailable(IConnection connection);

        /// <summary>
        /// Determines if a connection is available without cathing / rethrowing any exceptions.
        /// </summary>
        bool NoCatchAvailableTest(IConnection connection);
    }
}
