/*
 * Connection view that opens a LocalDbConnectionWindow, either for an existing connection or for a
 * new one built from a provider.
 */
using Inject.Models.Runtime;

namespace Inject.Providers.SqlServer
{
    public class LocalDbConnectionView : ConnectionView
    {
        public LocalDbConnectionView(Connection connection)
            : base(w => new LocalDbConnectionWindow(w), connection) { }

        public LocalDbConnectionView(Provider provider)
            : base(w => new LocalDbConnectionWindow(w), provider) { }

        protected override void SetDefaults(Provider provider)
        {
            base.SetDefaults(provider);

            // This runs after the base defaults, so it overrides whatever integrated-security
            // value they set.
            _Connection.IntegratedSecurity = true;
        }
    }
}
