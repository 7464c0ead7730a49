namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a factory for creating a connection view.
    /// </summary>
    public interface IConnectionViewFactory : IProviderService, ILoggable
    {
        /// <summary>
        /// Creates a new default connection view for a provider.
        /// </summary>
        IConnectionView Create(IProvider provider);

        /// <summary>
        /// Creates a new connection view for a connection.
        /// </summary>
        IConnectionView Create(IConnection connection);
    }
}
