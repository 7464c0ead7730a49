/*
 * Connection view factory, registered by SqlServerServiceFactory, that builds a
 * SqlServerConnectionView for either a provider or an existing connection.
 */
using Framework.Application.Data;

namespace Inject.Providers.SqlServer
{
    public class SqlServerConnectionViewFactory : IConnectionViewFactory
    {
        #region IConnectionViewFactory Members

        public IConnectionView Create(IProvider provider)
        {
            // The as-cast passes null to the view when the argument is not the runtime Provider
            // type.
            return new SqlServerConnectionView(provider as Inject.Models.Runtime.Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            // The as-cast passes null to the view when the argument is not the runtime Connection
            // type.
            return new SqlServerConnectionView(connection as Inject.Models.Runtime.Connection);
        }

        #endregion
    }
}
