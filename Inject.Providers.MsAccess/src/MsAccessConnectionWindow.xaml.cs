/*
 * Access connection dialog code-behind: binds a new view model over the given connection, and the
 * button click closes it reporting success.
 */
using Inject.Models.Runtime;
using System.Windows;

namespace Inject.Providers.MsAccess
{
    public partial class MsAccessConnectionWindow : Window
    {
        public MsAccessConnectionWindow(Connection connection)
        {
            InitializeComponent();

            this.DataContext = new MsAccessConnectionViewModel(connection);
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
