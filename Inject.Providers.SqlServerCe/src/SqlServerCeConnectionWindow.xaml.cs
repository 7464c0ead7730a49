/*
 * Dialog window for a SQL Server Compact connection, bound to a new view model for the given
 * connection; its button closes it with a true result.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Application;
using Framework.Application.Data;
using Connection = Inject.Models.Runtime.Connection;
namespace Inject.Providers.SqlServerCe
{
    public partial class SqlServerCeConnectionWindow : Window
    {
        public SqlServerCeConnectionWindow(Connection connection)
        {
            InitializeComponent();
            DataContext = new SqlServerCeConnectionViewModel(connection);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it and reports success
            // to the caller.
            DialogResult = true;
        }
    }
}
