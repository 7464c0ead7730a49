/*
 * Code-behind that loads the control's XAML and hands its DataContext to the framework view
 * interface.
 */
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation {
    /// <summary>
    /// Interaction logic for IntegrationView.xaml
    /// </summary>
    public partial class IntegrationView : UserControl, IIntegrationView {
        public IntegrationView() {
            InitializeComponent();
        }
        /// <summary>
        /// Forwards to the control's own DataContext property.
        /// </summary>
        object Framework.Presentation.IView.DataContext {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
