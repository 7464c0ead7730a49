/*
 * Treats a provider as available when a service factory can be created for it; a null result or
 * any exception means unavailable.
 */
using Framework.Application.Data;

namespace Framework.Application.OData
{
    public class ODataProviderAvailable : IProviderAvailable
    {
        public bool IsAvailable(IProvider provider)
        {
            try
            {
                return ProviderServiceFactoryFactory.Create(provider) != null;
            }
            catch
            {
                return false;
            }
        }
    }
}
