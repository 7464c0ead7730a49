/*
 * Creates ExcelConnectionView instances, either for a new connection under a provider or for an
 * existing connection. Arguments are cast with as, so an argument of another type reaches the view
 * as null.
 */
using System.Data.SqlClient;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

using Framework.Application.Data;
using Framework.Application.Infrastructure;

using Inject.Models.Runtime;

namespace Inject.Providers.Excel
{
	public class ExcelConnectionViewFactory : IConnectionViewFactory, ILoggable
	{
		public IConnectionView Create(IProvider provider)
		{
			return new ExcelConnectionView(provider as Provider);
		}

		public IConnectionView Create(IConnection connection)
		{
			return new ExcelConnectionView(connection as Connection);
		}
	}
}
