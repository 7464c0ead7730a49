namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a factory for creating a server discovery.
    /// </summary>
    public interface IServerDiscoveryFactory
    {
        /// <summary>
        /// Creates a server discovery for a provider.
        /// </summary>
        IServerDiscovery Create();
    }
}
