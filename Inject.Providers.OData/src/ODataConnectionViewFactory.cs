/*
 * Supplies OData connection views to callers that hold only the interfaces: each Create call
 * downcasts its argument with as, which yields null for other implementations, and wraps it in a
 * new ODataConnectionView.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;

namespace Inject.Providers.OData
{
    public class ODataConnectionViewFactory : IConnectionViewFactory, IProviderService, ILoggable
    {
        public IConnectionView Create(IProvider provider)
        {
            return new ODataConnectionView(provider as Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            return new ODataConnectionView(connection as Connection);
        }
    }
}
