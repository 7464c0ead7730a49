using Framework.Application.Data;
using Framework.Integration.Data;
using Framework.Application.PostgreSQL;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace Inject.Providers.PostgreSQL
{
    /// <summary>
    /// The PostgreSQL Service Factory
    /// </summary>
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "9EEE7514-643F-46C5-88EE-002FC19F7A00")]
    [ExportMetadata("Name", "PostgreSQL")]
    [ExportMetadata("Invariant", "Npgsql")]
    public class PostgreSQLServiceFactory : ProviderServiceFactory
    {
        /// <summary>
        /// Determines whether the specified provider is available.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns>
        ///   <c>true</c> if the specified provider is available otherwise, <c>false</c>.
        /// </returns>
        public override bool IsAvailable(IProvider provider)
        {
            // Availability is decided entirely by PostgreSQLProviderAvailable for the given
            // provider.
            return new PostgreSQLProviderAvailable().IsAvailable(provider);
        }

        /// <summary>
        /// Builds the specified dictionary of services.
        /// </summary>
        /// <param name="services">The services.</param>
        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Each entry is a factory, so a service is only created when it is requested.
            // Dictionary.Add throws on a duplicate key, so each service type may be registered
            // once only.
            services.Add(typeof(IConnectionStringBuilder), () => new PostgreSQLConnectionStringBuilder());
            services.Add(typeof(IConnectionViewFactory), () => new PostgreSQLConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new DbConnectionService());
            services.Add(typeof(ISchemaProvider), () => new PostgreSQLSchemaProvider());
            services.Add(typeof(IProviderIdiom), () => new PostgreSQLProviderIdiom());
            services.Add(typeof(IDataSourceService), () => new PostgreSQLSourceService());
            services.Add(typeof(IDataEntityService), () => new PostgreSQLEntityService());
            // The generic Db transaction and connection scope factories are reused here rather
            // than PostgreSQL-specific ones.
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }
    }
}
