/*
 * Connection view whose window factory always builds a SqliteConnectionWindow, starting from
 * either a connection or a provider.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Providers.Sqlite
{
    public class SqliteConnectionView : ConnectionView
    {
        // constructor
        public SqliteConnectionView(Connection connection)
			: base((w) => new SqliteConnectionWindow(w), connection)
        {
        }

        public SqliteConnectionView(Provider provider)
			: base((w) => new SqliteConnectionWindow(w), provider)
        {
        }
    }
}
