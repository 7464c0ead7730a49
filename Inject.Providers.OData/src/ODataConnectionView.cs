/*
 * Lets the base connection view open an ODataConnectionWindow for its connection, either an
 * existing connection or a new one started from a provider.
 */
using Inject.Models.Runtime;

namespace Inject.Providers.OData
{
    public class ODataConnectionView : ConnectionView
    {
        public ODataConnectionView(Connection connection) : base(w => new ODataConnectionWindow(w), connection)
        {

        }

        public ODataConnectionView(Provider provider) : base(w => new ODataConnectionWindow(w), provider)
        {

        }
    }
}
