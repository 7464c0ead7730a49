/*
 * Code-behind for a WPF user control whose constructor only loads its XAML layout.
 */
namespace Framework.Application.Dsv
{
    public partial class DsvConnectionCtrl : System.Windows.Controls.UserControl
    {
        #region Constructor
        public DsvConnectionCtrl()
        {
            InitializeComponent();
        }
        #endregion
    }
}
