/*
 * Builds SQLite connection views from interface arguments cast to runtime Provider or Connection
 * types.
 */
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Application.Sqlite;

namespace Inject.Providers.Sqlite
{
	public class SqliteConnectionViewFactory : IConnectionViewFactory
	{
		public IConnectionView Create(IProvider provider)
		{
			// Any other implementation becomes null through the `as` cast.
			return new SqliteConnectionView(provider as Models.Runtime.Provider);
		}
		public IConnectionView Create(IConnection connection)
		{
			return new SqliteConnectionView(connection as Models.Runtime.Connection);
		}
	}
}
