namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a connection provider to acccess a database.
    /// </summary>
    public interface IProvider
    {
        /// <summary>
        /// Gets or sets the reference ID of this provider.
        /// </summary>
        string RefId { get; set; }

        /// <summary>
        /// Gets or sets the invariant of this provider.
        /// </summary>
        string Invariant { get; set; }

        /// <summary>
        /// Returns the application that this provider serves.
        /// </summary>
        IApplication GetApplication();
        /// <summary>
        /// Returns the factory that creates this provider's services.
        /// </summary>
        IProviderServiceFactory GetServiceFactory();
    }
}
