namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a factory to create connection scopes.
    /// </summary>
    public interface IConnectionScopeFactory : IProviderService, ILoggable
    {
        /// <summary>
        /// Creates a new connection scope.
        /// </summary>
        IConnectionScope Create(IConnection connection);
    }
}
