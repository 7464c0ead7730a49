/*
 * Looks up the provider's service factory and asks it for the provider's idiom service.
 */
namespace Framework.Application.Data
{
    public sealed class ProviderIdiomFactory
    {
        #region Methods

        public static IProviderIdiom Create(IProvider provider)
        {
            return ProviderServiceFactoryFactory.Create(provider).Create<IProviderIdiom>();
        }

        #endregion
    }
}
