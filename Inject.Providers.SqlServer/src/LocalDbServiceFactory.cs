/*
 * MEF-exported provider factory for SQL Server database files, registered under the
 * System.Data.SqlClient invariant with its own id and name. IsAvailable uses the same
 * SqlServerProviderAvailable check as the server factory. Build maps each provider service
 * interface to a lambda, and each call of that lambda creates a new instance.
 */
using Framework.Application.Data;
using Framework.Application.SqlServer;
using Framework.Integration.Data;
using Framework.Presentation;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Inject.Providers.SqlServer
{
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Invariant", "System.Data.SqlClient")]
    [ExportMetadata("Id", "6A0F3B7E-5C1D-4E2A-9B8F-2D7C41E9A053")]
    [ExportMetadata("Name", "Microsoft Sql Server Database File")]
    public class LocalDbServiceFactory : ProviderServiceFactory
    {
        public override Boolean IsAvailable(IProvider provider)
        {
            return new SqlServerProviderAvailable().IsAvailable(provider);
        }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Only the connection string builder and the view factory are specific to database
            // files; the rest are shared SQL Server or generic Db services, and no
            // IServerDiscovery is registered.
            services.Add(typeof(IConnectionStringBuilder), () => new LocalDbConnectionStringBuilder());
            // Dictionary.Add throws on a repeated key, so each interface may be added only once.
            services.Add(typeof(IConnectionViewFactory), () => new LocalDbConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new DbConnectionService());
            services.Add(typeof(ISchemaProvider), () => new SqlServerSchemaProvider());
            services.Add(typeof(IProviderIdiom), () => new SqlServerProviderIdiom());
            services.Add(typeof(IDataSourceService), () => new SqlServerSourceService());
            services.Add(typeof(IDataEntityService), () => new SqlServerEntityService());
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }
    }
}
