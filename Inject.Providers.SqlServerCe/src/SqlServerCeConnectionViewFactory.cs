/*
 * Builds SQL Server Compact connection views for the host, one per request, either for a provider
 * when a new connection is created or for an existing connection.
 */
using System.ComponentModel.Composition;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.SqlServerCe;
using Framework.Integration.Data;
using Inject.Models;
using Inject.Models.Runtime;
using Microsoft.Practices.Prism.Events;
using Provider=Inject.Models.Runtime.Provider;
using Connection=Inject.Models.Runtime.Connection;

namespace Inject.Providers.SqlServerCe
{
    public class SqlServerCeConnectionViewFactory : IConnectionViewFactory
    {
        #region IConnectionViewFactory Members

        public IConnectionView Create(IProvider provider)
        {
            // The `as` cast yields null when the argument is not the runtime Provider type, and
            // that null is passed on to the view.
            var owner = provider as Provider;
            return new SqlServerCeConnectionView(owner);
        }

        public IConnectionView Create(IConnection connection)
        {
            // As with providers, a non-runtime Connection becomes null here.
            var owner = connection as Connection;
            return new SqlServerCeConnectionView(owner);
        }

        #endregion
    }
}
