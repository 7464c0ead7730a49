namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents the dialect a provider speaks.
    /// </summary>
    public interface IProviderIdiom : IProviderService, ILoggable
    {
        /// <summary>
        /// Gets a service to format names.
        /// </summary>
        INameFormatter NameFormatter { get; }

        /// <summary>
        /// Gets a service to format joins.
        /// </summary>
        IJoinFormatter JoinFormatter { get; }
    }
}
