using System.Windows;
using System.Windows.Controls;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Lógica de interacción para DsvColumnView.xaml
    /// </summary>
    public partial class DsvColumnView : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Layout and controls come entirely from the XAML; there is no code-behind logic.
        /// </summary>
        public DsvColumnView()
        {
            InitializeComponent();
        }
    }
}
