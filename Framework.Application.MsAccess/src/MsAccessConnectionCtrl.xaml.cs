/*
 * Code-behind for the MS Access connection WPF user control; its constructor only loads the XAML
 * layout.
 */
using System.Windows.Controls;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// Interaction logic for MsAccessConnectionCtrl.xaml
    /// </summary>
    public partial class MsAccessConnectionCtrl : UserControl
    {
        public MsAccessConnectionCtrl()
        {
            InitializeComponent();
        }
    }
}
