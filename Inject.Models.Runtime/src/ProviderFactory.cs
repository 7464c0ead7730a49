using System;
using Framework.Integration;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Provides methods for creating a concrete instance of a <see cref="Provider"/>.
    /// </summary>
    public sealed class ProviderFactory
    {
        //--------------------------------------------------------------------
        // Public
        //--------------------------------------------------------------------

        /// <summary>
        /// Creates a <see cref="Provider"/> within the given application.
        /// </summary>
        /// <param name="application">The application the provider is added to.</param>
        /// <param name="provider">The provider whose settings are copied.</param>
        /// <returns>A new <see cref="Provider"/>.</returns>
        public static Provider Create(Application application, Provider provider)
        {
            // The unit of work is disposed on return; the provider stays attached to the
            // application.
            using (var unit = ServiceLocator.Current.GetInstance<IUnitOfWork>())
            {
                Provider p = unit.Create<Provider>();

                // Only name, RefId and Invariant are copied; connections are not.
                p.Name = provider.Name;
                p.RefId = provider.RefId;
                p.Invariant = provider.Invariant;
                // Local time, not UTC.
                p.Creation = DateTime.Now;

                // Add to the associated application.
                application.Providers.Add(p);

                return p;
            }
        }
    }
}
