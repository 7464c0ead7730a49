/*
 * Code-behind for the workflow pane, whose IView.DataContext reads and writes the control's own
 * DataContext property.
 */
using Framework.Presentation;
using Inject.Modules.Infrastructure.Presentation;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    public partial class WorkflowPane : UserControl, IWorkflowPane
    {
        object IView.DataContext { get { return this.DataContext; } set { this.DataContext = value; } }

        public WorkflowPane()
        {
            InitializeComponent();
        }
    }
}
