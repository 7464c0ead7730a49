/*
 * Registers the fixed-format text file provider with MEF. It is identified by its Id, Name and
 * Invariant metadata among the other IProviderServiceFactory exports. Availability is delegated to
 * FixedLengthProviderAvailable. Build maps each provider service interface to a factory delegate
 * that returns a new instance of the fixed-length implementation, or of the REST scope factories
 * for transactions and connection scopes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Application.FixedLength;
using Framework.Application.Rest;

namespace Inject.Providers.FixedLength
{
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "85E30FF6-EAEB-452E-B23A-0868D7D31790")]
    [ExportMetadata("Name", "Fixed-format Text File")]
    [ExportMetadata("Invariant", "System.Data.FixedLength")]
    public class FixedLengthProviderServiceFactory : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider)
        {
            return (new FixedLengthProviderAvailable()).IsAvailable(provider);
        }

        #region AddAvailableService

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Dictionary.Add throws on a duplicate key, so each service type can be registered
            // only once here.
            services.Add(typeof(IConnectionViewFactory), () => { return new FixedLengthConnectionViewFactory(); });
            services.Add(typeof(IConnectionService), () => { return new FixedLengthConnectionService(); });
            services.Add(typeof(ISchemaProvider), () => { return new FixedLengthSchemaProvider(); });
            services.Add(typeof(IDataSourceService), () => { return new FixedLengthSourceService(); });
            services.Add(typeof(IDataEntityService), () => { return new FixedLengthEntityService(); });
            // Transaction and connection scopes come from the REST factories, which do nothing.
            services.Add(typeof(ITransactionScopeFactory), () => { return new RestTransactionScopeFactory(); });
            services.Add(typeof(IConnectionScopeFactory), () => { return new RestConnectionScopeFactory(); });
        }

        #endregion
    }
}
