/*
 * Code-behind for a WPF user control; its constructor only loads the control's XAML content
 * through InitializeComponent, with no further logic.
 */
using System.Windows.Controls;
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for DataEntityAddRowsTriggerView.xaml
    /// </summary>
    public partial class DataEntityAddRowsTriggerView : UserControl
    {
        public DataEntityAddRowsTriggerView()
        {
            InitializeComponent();
        }
    }
}
