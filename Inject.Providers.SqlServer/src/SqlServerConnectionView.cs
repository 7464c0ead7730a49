/*
 * Connection view for SQL Server instances that opens a SqlServerConnectionWindow, either for an
 * existing connection or for a new one built from a provider.
 */
using Inject.Models.Runtime;
using System.Windows;

namespace Inject.Providers.SqlServer
{
    public class SqlServerConnectionView : ConnectionView
    {
        public SqlServerConnectionView(Connection connection)
            : base(w => new SqlServerConnectionWindow(w), connection) { }

        public SqlServerConnectionView(Provider provider)
            : base(w => new SqlServerConnectionWindow(w), provider) { }

        protected override void SetDefaults(Provider provider)
        {
            base.SetDefaults(provider);

            // This is applied after the base defaults, so new connections start with integrated
            // security on whatever the base sets.
            _Connection.IntegratedSecurity = true;
        }
    }
}
