/*
 * Code-behind for a WPF user control whose constructor only calls InitializeComponent, which
 * builds the control tree from the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.Sqlserver.Properties;
using Framework.Windows.Controls;
using Framework.Presentation.Behaviors;

namespace Framework.Application.SqlServer
{
    /// <summary>
    /// Interaction logic for LocalDbConnectionCtrl.xaml
    /// </summary>
    public partial class LocalDbConnectionCtrl : UserControl
    {
        public LocalDbConnectionCtrl()
        {
            // Named XAML elements exist only after this call returns.
            InitializeComponent();            
        }

     
    }
}
