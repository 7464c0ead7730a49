/*
 * Attaches connections to an application's providers, reusing a provider with the same RefId when
 * one exists. Create takes an interface-typed provider and connection, stamps the connection's
 * creation time and adds it. Import and CanImport work from the connection's own Provider.
 */
using System;
using System.Linq;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public sealed class ConnectionFactory
    {
        public static Connection Create(Application application, IProvider provider, IConnection connection)
        {
            // The provider lookup below uses SingleOrDefault, which throws
            // InvalidOperationException if two providers share the RefId; when none matches,
            // ProviderFactory makes one for this application.
            var collection = application.Providers;

            // Select existing provider, or create new
            var item = collection
                .Where(p => p.RefId == provider.RefId)
                .SingleOrDefault()
                     ??
                     ProviderFactory.Create(application, provider as Provider);

            var conn = connection as Connection;
            conn.Creation = DateTime.Now;
            // Adding through Connections runs ConnectionCollection.InsertItem, which sets
            // conn.Provider to the chosen provider.
            item.Connections.Add(conn);
            return conn;
        }

        public static void Import(Connection connection, Application application)
        {
            var collection = application.Providers;

            // Select existing provider, or create new
            var item = collection
                .SingleOrDefault(p => p.RefId == connection.Provider.RefId);

            // When no provider matches, the connection's own Provider object is added to the
            // application as it is.
            if (item == null)
            {
                item = connection.Provider;
                application.Providers.Add(item);
            }

            item.Connections.Add(connection);
        }

        /// <summary>
        /// Import is allowed when the application has no providers, none with the connection's
        /// RefId, or none that holds the connection yet.
        /// </summary>
        public static bool CanImport(Connection connection, Application application)
        {
            if (application.Providers.Count == 0)
            {
                return true;
            }

            // From here on connection.Provider must be set; the empty-provider case above returns
            // before it is read.
            if (application.Providers.Count(p => p.RefId == connection.Provider.RefId) == 0)
            {
                return true;
            }

            // This last check spans all providers, so a connection whose Uid already sits under
            // any provider, with a matching RefId or not, cannot be imported.
            return application.Providers.Count(p => p.Connections.Count(c => c.Uid == connection.Uid) > 0) == 0;
            
        }
    }
}
