/*
 * Opens the connection wizard dialog for a new or existing fixed-length connection and reports
 * whether it finished with a true result. Both constructors pass the base a factory that builds a
 * DsvConnectionWindow. A new connection starts from a fresh FileConnection.
 */
using System.Windows;
using Inject.Models;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Framework.Application.FixedLength;

namespace Inject.Providers.FixedLength
{
    public class FixedLengthConnectionView : ConnectionView
    {
        public FixedLengthConnectionView(Connection connection)
            :
            base((w) => { return new DsvConnectionWindow(w); }, connection)
        {
        }

        public FixedLengthConnectionView(Provider provider)
            :
            base((w) => { return new DsvConnectionWindow(w); }, provider, new FileConnection() as Connection)
        {
        }

        protected override void SetDefaults(Provider provider)
        {
            base.SetDefaults(provider);
            // A new connection starts with integrated security and one column.
            _Connection.IntegratedSecurity = true;
            _Connection.Keys["NumberOfColumns"] = 1;
        }

        public override bool Show()
        {
            if (WindowDelegate == null) //No UI available
            {
                return false;
            }
            var window = WindowDelegate(_Connection);
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.ShowDialog();
            // A null result, such as from a window closed without the wizard's event, counts as
            // false.
            var wizardResult = (window as DsvConnectionWindow).WizardResult;
            return wizardResult.HasValue && wizardResult.Value;
        }
    }
}
