/*
 * Registers the Oracle provider with MEF as an IProviderServiceFactory, with metadata giving its
 * id, display name and ADO.NET invariant name. Availability is decided per provider by
 * OracleProviderAvailable. Build maps each provider service interface to a factory delegate, so
 * each call of a delegate creates a new service instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Inject.Providers;
using Framework.Application.Data;
using Framework.Integration.Data;
using Framework.Application.Oracle;
using M = Inject.Models.Runtime;

namespace Inject.Providers.Oracle
{
  [Export(typeof(IProviderServiceFactory))]
  [ExportMetadata("Id", "A55A0F43-BA5C-4C39-A7F3-513C87517393")]
  [ExportMetadata("Name", "Oracle")]
  [ExportMetadata("Invariant", "Oracle.DataAccess.Client")]
  public class OracleServiceFactory : ProviderServiceFactory
  {
    public override bool IsAvailable(IProvider provider)
    {
      // A new checker is created on every call, so no result is cached between checks.
      return new OracleProviderAvailable().IsAvailable(provider);
    }

    protected override void Build(Dictionary<Type, Func<IProviderService>> services)
    {
      // Dictionary.Add throws on a duplicate key, so each interface can be registered only once in
      // the dictionary passed to Build.
      services.Add(typeof(IConnectionStringBuilder), () => new ODPConnectionStringBuilder());
      services.Add(typeof(IConnectionViewFactory), () => new OracleConnectionViewFactory());
      services.Add(typeof(IConnectionService), () => new DbConnectionService());
      services.Add(typeof(IServerDiscovery), () => new OracleConnectionDiscovery());
      services.Add(typeof(ISchemaProvider), () => new OracleSchemaProvider());
      services.Add(typeof(IProviderIdiom), () => new OracleProviderIdiom());
      services.Add(typeof(IDataSourceService), () => new OracleSourceService());
      services.Add(typeof(IDataEntityService), () => new OracleEntityService());
      services.Add(typeof(ITransactionScopeFactory), () => new DbTransactionScopeFactory());
      services.Add(typeof(IConnectionScopeFactory), () => new DbConnectionWithTransactionScopeFactory());
    }
  }
}
