/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for PropertyRegexReplaceTransformView.xaml
    /// </summary>
    public partial class PropertyRegexReplaceTransformView : UserControl
    {
        public PropertyRegexReplaceTransformView()
        {
            InitializeComponent();
        }
    }
}
