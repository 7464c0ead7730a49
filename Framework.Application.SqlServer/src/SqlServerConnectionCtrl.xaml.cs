/*
 * Code-behind for a WPF user control whose constructor only builds its content from the matching
 * XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.Sqlserver.Properties;
using Framework.Windows;
using Framework.Presentation.Behaviors;
using Framework.Windows.Controls;

namespace Framework.Application.SqlServer
{
    /// <summary>
    /// Interaction logic for SqlServerConnectionCtrl.xaml
    /// </summary>
    public partial class SqlServerConnectionCtrl : UserControl
    {
        public SqlServerConnectionCtrl()
        {
            // Code added to this constructor belongs after this call, since elements declared in
            // the markup do not exist before it.
            InitializeComponent();
        }

    }
}
