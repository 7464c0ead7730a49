/*
 * Dialog window for database-file connections, bound to a LocalDbConnectionViewModel that wraps
 * the given connection.
 */
using Inject.Models.Runtime;
using System.Windows;
using System.Windows.Controls;

namespace Inject.Providers.SqlServer
{
    /// <summary>
    /// Interaction logic for LocalDbConnectionWindow.xaml
    /// </summary>
    public partial class LocalDbConnectionWindow : Window
    {
        public LocalDbConnectionWindow(Connection connection)
        {
            InitializeComponent();

            this.DataContext = new LocalDbConnectionViewModel(connection);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to true closes a window shown with ShowDialog and reports it as
            // accepted.
            this.DialogResult = true;
        }
    }
}
