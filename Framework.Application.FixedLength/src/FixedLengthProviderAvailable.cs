/*
 * Treats a provider as available whenever ProviderServiceFactoryFactory.Create returns a non-null
 * result for it.
 */
using System.IO;
using Framework.Application.Data;

namespace Framework.Application.FixedLength
{
    public class FixedLengthProviderAvailable : IProviderAvailable
    {
        public bool IsAvailable(IProvider provider)
        {
            return ProviderServiceFactoryFactory.Create(provider) != null;
        }
    }
}
