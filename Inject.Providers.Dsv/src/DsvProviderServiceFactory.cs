/*
 * Registers the delimited text provider for MEF discovery. It exports the class as an
 * IProviderServiceFactory with an id, display name and invariant name as metadata. IsAvailable is
 * left to DsvProviderAvailable. Build maps each provider service interface to a lambda, so a
 * service object is created only when its lambda is invoked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Application.Dsv;
using Framework.Application.Rest;
using Framework.Converters;

namespace Inject.Providers.Dsv
{
	[Export(typeof(IProviderServiceFactory))]
	[ExportMetadata("Id", "3DF2B605-62DC-49DC-AC1B-066C64998CF2")]
	[ExportMetadata("Name", "Delimited Text File")]
	[ExportMetadata("Invariant", "System.Data.Dsv")]
	public class DsvProviderServiceFactory : ProviderServiceFactory
	{
		public override bool IsAvailable(IProvider provider)
		{
			return new DsvProviderAvailable().IsAvailable(provider);
		}

		/// <summary>
		/// Each service type maps to a factory, and Dictionary.Add throws on a repeated type.
		/// Transactions and connection scopes use the REST factories, which do nothing.
		/// </summary>
		protected override void Build(Dictionary<Type, Func<IProviderService>> services)
		{
			services.Add(typeof(IConnectionViewFactory), () => new DsvConnectionViewFactory());
			services.Add(typeof(IConnectionService), () => new DsvConnectionService());
			services.Add(typeof(ISchemaProvider), () => new DsvSchemaProvider());
			services.Add(typeof(IDataSourceService), () => new DsvSourceService());
			services.Add(typeof(IDataEntityService), () => new DsvEntityService());
			services.Add(typeof(ITransactionScopeFactory), () => new RestTransactionScopeFactory());
			services.Add(typeof(IConnectionScopeFactory), () => new RestConnectionScopeFactory());
		}
	}
}
