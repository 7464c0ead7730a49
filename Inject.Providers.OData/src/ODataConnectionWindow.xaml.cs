/*
 * Code-behind of the OData connection dialog: it binds a new ODataConnectionViewModel over the
 * given connection and closes with a true result when its button is clicked.
 */
using System.Windows;

namespace Inject.Providers.OData
{
    /// <summary>
    /// Interaction logic for ODataConnectionWindow.xaml
    /// </summary>
    public partial class ODataConnectionWindow : Window
    {
        public ODataConnectionWindow(Inject.Models.Runtime.Connection connection)
        {
            this.InitializeComponent();
            this.DataContext = new ODataConnectionViewModel(connection);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // In WPF, setting DialogResult closes a window opened with ShowDialog and makes that
            // call return true.
            this.DialogResult = true;
        }
    }
}
