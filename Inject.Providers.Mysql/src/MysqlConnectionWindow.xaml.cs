/*
 * Code-behind for the MySQL connection dialog, which binds a view model over the given connection.
 */
namespace Inject.Providers.Mysql
{
    using Inject.Models.Runtime;
    using System.Windows;

    /// <summary>
    /// Interaction logic for MysqlConnectionWindow.xaml
    /// </summary>
    public partial class MysqlConnectionWindow : Window
    {
        public MysqlConnectionWindow(Connection connection)
        {
            this.InitializeComponent();
            this.DataContext = new MysqlConnectionViewModel(connection);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }
    }
}
