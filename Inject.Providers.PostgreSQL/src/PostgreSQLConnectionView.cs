/*
 * Hands the base ConnectionView a factory that wraps a connection in a PostgreSQLConnectionWindow,
 * built from either an existing connection or a provider.
 */
using Inject.Models.Runtime;

namespace Inject.Providers.PostgreSQL
{
    public class PostgreSQLConnectionView : ConnectionView
    {
        public PostgreSQLConnectionView(Inject.Models.Runtime.Connection connection)
            : base(w => new PostgreSQLConnectionWindow(w), connection)
        {
        }

        public PostgreSQLConnectionView(Provider provider)
            : base(w => new PostgreSQLConnectionWindow(w), provider)
        {
        }
    }
}
