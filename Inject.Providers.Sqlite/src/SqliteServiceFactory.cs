/*
 * Registers the SQLite provider with MEF and maps each provider service interface to a factory
 * that creates its SQLite or generic Db implementation. Availability is checked by a fresh
 * SqliteProviderAvailable on each call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Application.Sqlite;
using Framework.Integration.Data;

namespace Inject.Providers.Sqlite
{
    /// <summary>
    /// The export metadata (Id, Name, Invariant) lets importers identify this factory; Invariant
    /// holds the ADO.NET provider invariant name System.Data.SQLite.
    /// </summary>
    [Export(typeof(IProviderServiceFactory))]  
    [ExportMetadata("Id", "19FDB966-459E-497C-99FC-0D533C7FA130")]
    [ExportMetadata("Name", "SQLite")]
    [ExportMetadata("Invariant", "System.Data.SQLite")]
    public class SqliteServiceFactory : ProviderServiceFactory
    {
        // methods
        public override bool IsAvailable(IProvider provider)
        {
            var service = new SqliteProviderAvailable();

            return service.IsAvailable(provider);
        }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Each entry is a lambda, so a new service instance is created every time the delegate
            // is invoked; Dictionary.Add throws if a type is added twice.
            services.Add(typeof(IConnectionStringBuilder), () => new SqliteConnectionStringBuilder());
            services.Add(typeof(IConnectionViewFactory), () => new SqliteConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new DbConnectionService());
            services.Add(typeof(ISchemaProvider), () => new SqliteSchemaProvider());
            services.Add(typeof(IProviderIdiom), () => new SqliteProviderIdiom());
            services.Add(typeof(IDataSourceService), () => new SqliteSourceService());
            services.Add(typeof(IDataEntityService), () => new SqliteEntityService());
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }
    }
}
