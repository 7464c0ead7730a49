/*
 * MEF export that registers the Excel file provider under the invariant System.Data.Excel. Build
 * maps each service interface to a factory that creates its Excel implementation. Transaction
 * scopes and connection scopes use the REST factories instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using Framework.Presentation;

using Framework.Application.Data;
using Framework.Application.Excel;
using Framework.Application.Rest;

namespace Inject.Providers.Excel
{
	[Export(typeof(IProviderServiceFactory))]
	[ExportMetadata("Invariant", "System.Data.Excel")]
	[ExportMetadata("Id", "89B7B6A6-7061-40DC-8048-7F9A8DFDBC71")]
	[ExportMetadata("Name", "Excel File")]
	public class ExcelProviderServiceFactory : ProviderServiceFactory
	{
		public override bool IsAvailable(IProvider provider)
		{
			return new ExcelProviderAvailable().IsAvailable(provider);
		}

		/// <summary>
		/// Dictionary.Add throws if a key is already present, so each interface may appear only
		/// once in this map.
		/// </summary>
		protected override void Build(Dictionary<Type, Func<IProviderService>> services)
		{
			services.Add(typeof(IConnectionViewFactory), () => new ExcelConnectionViewFactory());
			services.Add(typeof(IConnectionService), () => new ExcelConnectionService());
			services.Add(typeof(ISchemaProvider), () => new ExcelSchemaProvider());
			services.Add(typeof(IDataSourceService), () => new ExcelSourceService());
			services.Add(typeof(IDataEntityService), () => new ExcelEntityService());
			services.Add(typeof(ITransactionScopeFactory), () => new RestTransactionScopeFactory());
			services.Add(typeof(IConnectionScopeFactory), () => new RestConnectionScopeFactory());
		}
	}
}
