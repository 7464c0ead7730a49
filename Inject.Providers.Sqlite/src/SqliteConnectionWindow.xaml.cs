/*
 * Code-behind binding the SQLite connection window to a new SqliteConnectionViewModel for the
 * given connection.
 */
namespace Inject.Providers.Sqlite
{
    using System.Windows;
    using Inject.Models.Runtime;

    public partial class SqliteConnectionWindow
    {
        #region Constructors

        public SqliteConnectionWindow(Connection connection)
        { 
            InitializeComponent();

            DataContext = new SqliteConnectionViewModel(connection);
        }

        #endregion

        #region EventHandlers

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and returns true to its
            // caller.
            DialogResult = true;
        }

        #endregion

    }
}
