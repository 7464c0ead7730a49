/*
 * MEF-exported provider factory for SQL Server instances, registered under the
 * System.Data.SqlClient invariant. IsAvailable delegates to SqlServerProviderAvailable. Build maps
 * each provider service interface to a lambda that creates a new instance every time it is
 * invoked.
 */
using Framework.Application.Data;
using Framework.Application.SqlServer;
using Framework.Integration.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Inject.Providers.SqlServer
{
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Invariant", "System.Data.SqlClient")]
    [ExportMetadata("Id", "29CFEE62-6445-4D18-92FE-A1E4188322D9")]
    [ExportMetadata("Name", "Microsoft Sql Server")]
    public class SqlServerServiceFactory : ProviderServiceFactory
    {
        public override Boolean IsAvailable(IProvider provider)
        {
            return new SqlServerProviderAvailable().IsAvailable(provider);
        }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Dictionary.Add throws on a repeated key, so each service interface can be registered
            // only once.
            services.Add(typeof(IConnectionStringBuilder), () => new SqlServerConnectionStringBuilder());
            services.Add(typeof(IConnectionViewFactory), () => new SqlServerConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new DbConnectionService());
            services.Add(typeof(ISchemaProvider), () => new SqlServerSchemaProvider());
            // This factory registers server discovery, which the database-file factory leaves out;
            // the other services match that factory except for the connection string builder and
            // the view factory.
            services.Add(typeof(IServerDiscovery), () => new SqlServerConnectionDiscovery());
            services.Add(typeof(IProviderIdiom), () => new SqlServerProviderIdiom());
            services.Add(typeof(IDataSourceService), () => new SqlServerSourceService());
            services.Add(typeof(IDataEntityService), () => new SqlServerEntityService());
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }
    }
}
