/*
 * Tests an OData connection from its dialog and stores whether the service answered in Available,
 * reporting any failure to the user in a message box.
 */
using Framework.Application.OData;
using Inject.Models.Runtime;
using System.Windows;

namespace Inject.Providers.OData
{
    public class ODataConnectionViewModel : ConnectionViewModel
    {
        public ODataConnectionViewModel(Connection service): base(service)
        {

        }

        /// <summary>
        /// Any exception from the test counts as unreachable: its message is shown and Available is
        /// set false, and finally clears the wait cursor on both the success and failure paths.
        /// </summary>
        protected override void OnTest(object var)
        {
            try
            {
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                this.Available = new ODataConnectionService().NoCatchAvailableTest(this.Item);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                this.Available = false;
            }
            finally
            {
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }
    }
}
