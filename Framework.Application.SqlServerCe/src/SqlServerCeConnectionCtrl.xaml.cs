/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML layout.
 */
namespace Framework.Application.SqlServerCe
{
    using System.Windows.Controls;

    public partial class SqlServerCeConnectionCtrl : UserControl
    {
        public SqlServerCeConnectionCtrl()
        {
            this.InitializeComponent();
        }
    } // SqlServerCeConnectionCtrl
} // Framework.Application.SqlServerCe
