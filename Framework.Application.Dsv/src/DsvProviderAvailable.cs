using Framework.Application.Data;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Implementa los métodos de verifican la disponibilidad del driver DSV
    /// </summary>
    public class DsvProviderAvailable : IProviderAvailable
    {
        #region IProviderAvailable Members
        public bool IsAvailable(IProvider provider)
        {
            // A provider counts as available when the factory returns a service for it.
            return ProviderServiceFactoryFactory.Create(provider) != null;
        }
        #endregion
    }
}
