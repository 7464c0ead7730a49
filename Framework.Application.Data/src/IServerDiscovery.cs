namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;


    /// <summary>
    /// Represents a service to discover servers for providers.
    /// </summary>
    public interface IServerDiscovery : IProviderService, ILoggable
    {
        /// <summary>
        /// Adds the servers it finds to the Servers list of the given enumeration.
        /// </summary>
        void Discover(IServerEnumeration enumeration);
    }
}
