/*
 * Registers SQL Server Compact as a provider that MEF can discover. The export metadata gives its
 * identifier, display name and ADO.NET invariant name. IsAvailable hands the check to a helper
 * class. Build maps each service interface to a lambda that creates its implementation. These
 * cover connection strings, the connection editor, schema reading, SQL idiom, data source and
 * entity services, and transaction and connection scopes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Integration.Data;
using Inject.Models;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Providers.SqlServerCe
{
    /// <summary>
    /// The Invariant value matches the System.Data.SqlServerCe namespace used by the schema
    /// provider.
    /// </summary>
    [Export(typeof(IProviderServiceFactory))]
    [ExportMetadata("Id", "E6DC65DE-C737-403C-83D2-248E75D79C77")]
    [ExportMetadata("Name", "Microsoft Sql Server Compact")]
    [ExportMetadata("Invariant", "System.Data.SqlServerCe")]
    public class SqlServerCeServiceFactory : ProviderServiceFactory
    {
        #region ProviderServiceFactory Members

        public override bool IsAvailable(IProvider provider)
        {
            // A new helper object is created on every call, so no availability result is kept
            // between calls.
            return new Framework.Application.SqlServerCe.SqlServerCeProviderAvailable().IsAvailable(provider);
        }

        protected override void Build(Dictionary<Type, Func<IProviderService>> services)
        {
            // Dictionary.Add throws on a key already present, so each interface may be registered
            // only once here.
            services.Add(typeof(IConnectionStringBuilder), () => new Framework.Application.SqlServerCe.SqlServerCeConnectionStringBuilder());
            services.Add(typeof(IConnectionViewFactory), () => new SqlServerCeConnectionViewFactory());
            services.Add(typeof(IConnectionService), () => new Framework.Application.Data.DbConnectionService());
            services.Add(typeof(ISchemaProvider), () => new SqlServerCeSchemaProvider());
            services.Add(typeof(IProviderIdiom), () => new Framework.Application.SqlServerCe.SqlServerCeProviderIdiom());
            services.Add(typeof(IDataSourceService), () => new Framework.Application.SqlServerCe.SqlServerCeSourceService());
            services.Add(typeof(IDataEntityService), () => new Framework.Application.SqlServerCe.SqlServerCeEntityService());
            // Transaction and connection scopes use the general Db implementations rather than
            // ones specific to Compact.
            services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
            services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
        }

        #endregion

    }
}
