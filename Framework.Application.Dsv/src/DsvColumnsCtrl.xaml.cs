using System.Windows;
using System.Windows.Controls;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Lógica de interacción para DsvColumnsCtrl.xaml
    /// </summary>
    public partial class DsvColumnsCtrl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// The XAML declares only an empty Grid; no code-behind logic.
        /// </summary>
        public DsvColumnsCtrl()
        {
            InitializeComponent();
        }
    }
}
