/*
 * Code-behind for the workflow plan tree view; IView.DataContext forwards to the control's
 * DataContext.
 */
using Framework.Presentation;
using System.Windows.Controls;

namespace Inject.Modules.Compiler.Presentation
{
    public partial class WorkflowPlanView : UserControl, IWorkflowView
    {
        object IView.DataContext { get { return this.DataContext; } set { this.DataContext = value; } }

        public WorkflowPlanView()
        {
            InitializeComponent();
        }
    }
}
