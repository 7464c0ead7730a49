/*
 * Hosts the XML connection dialog and binds it to a new XmlConnectionViewModel over the given
 * connection.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Inject.Models.Runtime;

namespace Inject.Providers.Xml
{
    public partial class XmlConnectionWindow : Window
    {
        public XmlConnectionWindow(Connection connection)
        {
            InitializeComponent();
            this.DataContext = new XmlConnectionViewModel(connection);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }
    }
}
