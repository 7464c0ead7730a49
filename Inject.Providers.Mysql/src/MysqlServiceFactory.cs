/*
 * Exports the MySQL provider through MEF as an IProviderServiceFactory. Its export metadata
 * carries an id, the display name and the ADO.NET invariant name. Build hands the base class a map
 * from each service interface to a factory lambda, so an instance is created only when its lambda
 * runs. MySQL-specific classes serve the connection string, view, schema, idiom, data source and
 * entity services, while connection, transaction and connection scope services use the generic Db
 * implementations.
 */
namespace Inject.Providers.Mysql
{
    using Framework.Application.Data;
    using Framework.Application.Mysql;
    using Framework.Integration.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;

    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "93D3BE78-C24C-4AF7-97E1-3CE22D700DD1")]
    [ExportMetadata("Name", "MySQL")]
    [ExportMetadata("Invariant", "MySql.Data.MySqlClient")]
    public class MysqlServiceFactory : ProviderServiceFactory
    {
        public override bool IsAvailable(IProvider provider)
        {
            // Availability is decided entirely by MysqlProviderAvailable.
            return new MysqlProviderAvailable().IsAvailable(provider);
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each service type can be registered only
        /// once.
        /// </summary>
        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            services.Add(typeof(IConnectionStringBuilder), () => new MysqlConnectionStringBuilder());
            services.Add(typeof(IConnectionViewFactory), () => new MysqlConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new DbConnectionService());
            services.Add(typeof(ISchemaProvider), () => new MysqlSchemaProvider());
            services.Add(typeof(IProviderIdiom), () => new MysqlProviderIdiom());
            services.Add(typeof(IDataSourceService), () => new MysqlSourceService());
            services.Add(typeof(IDataEntityService), () => new MysqlEntityService());
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }
    }
}
