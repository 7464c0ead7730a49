namespace Framework.Application.Data
{
    using System.Linq;
    using CommonServiceLocator;

    /// <summary>
    /// Finds the MEF-exported service factory of a provider through the service locator.
    /// </summary>
    public sealed class ProviderServiceFactoryFactory
    {
        /// <summary>
        /// Matches the factory whose Id metadata is the provider's RefId; null when none matches.
        /// </summary>
        public static IProviderServiceFactory Create(IProvider provider)
        {
            var locator = ServiceLocator.Current.GetInstance<IProviderServiceFactoryLocator>();

            return locator.Factories != null ?
                locator.Factories.Where(f => f.Metadata.Id == provider.RefId).Select(f => f.Value).SingleOrDefault() :
                null;
        }
    }
}
