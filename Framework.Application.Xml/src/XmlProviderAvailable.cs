/*
 * Treats a provider as available when ProviderServiceFactoryFactory.Create returns a service for
 * it, and as unavailable when it returns null.
 */
#region using

using Framework.Application.Data;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlProviderAvailable : IProviderAvailable
    {
        #region IProviderAvailable Members

        public bool IsAvailable(IProvider provider)
        {
            var service = ProviderServiceFactoryFactory.Create(provider);

            return (service != null);
        }

        #endregion
    }
}
