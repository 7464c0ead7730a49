/*
 * Connection view factory, registered by LocalDbServiceFactory, that builds a
 * LocalDbConnectionView for either a provider or an existing connection.
 */
using Framework.Application.Data;

namespace Inject.Providers.SqlServer
{
    public class LocalDbConnectionViewFactory : IConnectionViewFactory
    {
        #region IConnectionViewFactory Members

        public IConnectionView Create(IProvider provider)
        {
            // The as-cast yields null when the argument is not the runtime Provider type, and that
            // null is passed on to the view.
            return new LocalDbConnectionView(provider as Inject.Models.Runtime.Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            // The same as-cast applies here: anything other than the runtime Connection type
            // reaches the view as null.
            return new LocalDbConnectionView(connection as Inject.Models.Runtime.Connection);
        }

        #endregion
    }
}
