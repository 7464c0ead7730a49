/*
 * Code-behind for a WPF user control; the constructor only loads the XAML content.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for PropertyDateAddTransformView.xaml
    /// </summary>
    public partial class PropertyDateAddTransformView : UserControl
    {
        public PropertyDateAddTransformView()
        {
            InitializeComponent();
        }
    }
}
