using Inject.Models.Runtime;
using System.Windows;

namespace Inject.Providers.PostgreSQL
{
    /// <summary>
    /// Interaction logic for PostgreSQLConnectionWindow.xaml
    /// </summary>
    public partial class PostgreSQLConnectionWindow : Window
    {
        /// <summary>
        /// Initializes the PostgreSQL connection window.
        /// </summary>
        public PostgreSQLConnectionWindow(Connection connection)
        {
            InitializeComponent();

            // The view model wraps the connection passed in, so edits made in the dialog bind to
            // that object.
            this.DataContext = new PostgreSQLConnectionViewModel(connection);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and makes it return true.
            this.DialogResult = true;
        }
    }
}
