/*
 * Treats a provider as available when the service factory returns a non-null result for it.
 */
using Framework.Application.Data;

namespace Framework.Application.Excel
{
    public class ExcelProviderAvailable : IProviderAvailable
    {
        #region IProviderAvailable members

        public bool IsAvailable(IProvider provider)
        {
            return ProviderServiceFactoryFactory.Create(provider) != null;
        }

        #endregion
    }
}
