/*
 * Registers the Access provider with MEF under a fixed id, display name and invariant, and
 * supplies the services that make up the provider. Availability is decided by
 * MsAccessProviderAvailable. Build fills a map from service interface to a factory delegate, and
 * each delegate constructs a new instance every time it is invoked.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.MsAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Inject.Providers.MsAccess
{
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "182D9BC1-C663-4CF5-9B03-92FC5282DDE6")]
    [ExportMetadata("Name", "Microsoft Access")]
    [ExportMetadata("Invariant", "System.Data.OleDb.MsAccess")]
    public class MsAccessServiceFactory : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider)
        {
            // A new checker is created on each call, so no result is cached here.
            return new MsAccessProviderAvailable().IsAvailable(provider);
        }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Dictionary.Add throws on a duplicate key, so each service interface may be
            // registered only once in this method.
            services.Add(typeof(IConnectionStringBuilder), () =>
            {
                return new MsAccessConnectionStringBuilder();
            });

            services.Add(typeof(IConnectionViewFactory), () =>
            {
                return new MsAccessConnectionViewFactory();
            });

            services.Add(typeof(IConnectionService), () =>
            {
                return new DbConnectionService();
            });

            services.Add(typeof(ISchemaProvider), () =>
            {
                return new MsAccessSchemaProvider();
            });

            services.Add(typeof(IProviderIdiom), () =>
            {
                return new MsAccessProviderIdiom();
            });

            services.Add(typeof(IDataSourceService), () =>
            {
                return new MsAccessSourceService();
            });

            services.Add(typeof(IDataEntityService), () =>
            {
                return new MsAccessEntityService();
            });

            // Transaction and connection scopes use the shared Framework data implementations
            // rather than Access-specific ones.
            services.Add(typeof(ITransactionScopeFactory), () =>
            {
                return new Framework.Integration.Data.DbTransactionScopeFactory();
            });

            services.Add(typeof(IConnectionScopeFactory), () =>
            {
                return new Framework.Integration.Data.DbConnectionWithTransactionScopeFactory();
            });
        }
    }
}
