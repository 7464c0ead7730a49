/*
 * Code-behind for a WPF user control whose content comes from its XAML markup.
 */
using Framework.Application;
using System.Windows;
using System.Windows.Controls;

namespace Framework.Application.PostgreSQL
{
    /// <summary>
    /// Interaction logic for PostgreSQLConnectionCtrl.xaml
    /// </summary>
    public partial class PostgreSQLConnectionCtrl : UserControl
    {
        public PostgreSQLConnectionCtrl()
        {
            // Loads the XAML-defined content; without it the control stays empty.
            InitializeComponent();
        }
    }
}
