/*
 * Creates Access connection views for a provider or an existing connection; each interface
 * argument is cast with as, so a different implementation arrives as null.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;
using System.ComponentModel.Composition;

namespace Inject.Providers.MsAccess
{
    public class MsAccessConnectionViewFactory : IConnectionViewFactory
    {
        public IConnectionView Create(IProvider provider)
        {
            return new MsAccessConnectionView(provider as Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            return new MsAccessConnectionView(connection as Connection);
        }
    }
}
