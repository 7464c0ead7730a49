/*
 * Connection view for Access that passes its base class a factory building an
 * MsAccessConnectionWindow, from either an existing connection or a provider.
 */
using Inject.Models.Runtime;
using System.Windows;

namespace Inject.Providers.MsAccess
{
    public class MsAccessConnectionView : ConnectionView
    {
        public MsAccessConnectionView(Connection connection)
            : base(w => { return new MsAccessConnectionWindow(w); }, connection)
        { }

        public MsAccessConnectionView(Provider provider)
            : base(w => { return new MsAccessConnectionWindow(w); }, provider)
        { }
    }
}
