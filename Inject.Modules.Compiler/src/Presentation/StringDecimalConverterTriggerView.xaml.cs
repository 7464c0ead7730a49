/*
 * Code-behind for a user control whose content comes from its XAML and InitializeComponent.
 */
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    public partial class StringDecimalConverterTriggerView : UserControl
    {
        public StringDecimalConverterTriggerView()
        {
            InitializeComponent();
        }
    }
}
