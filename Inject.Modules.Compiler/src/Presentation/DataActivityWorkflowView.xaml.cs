/*
 * Code-behind for a user control whose layout comes entirely from XAML; the constructor only loads
 * it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Interaction logic for DataActivityWorkflowView.xaml
    /// </summary>
    public partial class DataActivityWorkflowView : UserControl
    {
        public DataActivityWorkflowView()
        {
            InitializeComponent();
        }
    }
}
