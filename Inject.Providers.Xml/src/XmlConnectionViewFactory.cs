/*
 * Builds XmlConnectionView instances for the XML provider, from either a provider or an existing
 * connection.
 */
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Providers.Xml
{
    public class XmlConnectionViewFactory : IConnectionViewFactory
    {
        public IConnectionView Create(IProvider provider)
        {
            // The as cast yields null when the argument is not a Provider.
            return new XmlConnectionView(provider as Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            return new XmlConnectionView(connection as Connection);
        }
    }
}
