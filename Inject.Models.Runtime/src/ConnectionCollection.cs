/*
 * Holds a provider's connections and keeps each connection's Provider pointing at the provider it
 * was inserted into.
 */
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public class ConnectionCollection : ElementCollection<Provider, Connection>
    {
        public ConnectionCollection(Provider parent)
            : base(parent)
        { }

        public ConnectionCollection(Provider parent, ConnectionCollection original)
            : base(parent, original)
        { }

        /// <summary>
        /// Takes the connection out of its previous provider's Connections before pointing it at
        /// parent.
        /// </summary>
        protected override void InsertItem(Provider parent, Connection item)
        {
            if (item.Provider != null)
            {
                item.Provider.Connections.Remove(item);
            }

            item.Provider = parent;
        }
    }
}
