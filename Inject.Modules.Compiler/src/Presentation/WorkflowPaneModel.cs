/*
 * View model for a workflow's pane. The title comes from the workflow name, and two child view
 * models over the same Workflow supply the plan tree (Triggers) and the mapping pane.
 */
using Framework.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public class WorkflowPaneModel : DynamicObjectViewModel<Workflow>, IWorkflowPaneModel
    {
        public string Title { get { return Item.Name; } }
        public string IconPackUri { get { return "/Inject.Resources;component/Assets/Images/workflow_16x16.png"; } }

        private readonly WorkflowPlanViewModel _Triggers;
        public IWorkflowPlanViewModel Triggers { get { return _Triggers; } }

        private readonly WorkflowMappingPaneModel _Mapping;
        public IWorkflowMappingPaneModel Mapping { get { return _Mapping; } }

        /// <summary>
        /// Both children are created once here and kept for the pane's lifetime.
        /// </summary>
        public WorkflowPaneModel(Workflow item)
            : base(item)
        {
            _Triggers = new WorkflowPlanViewModel(item);
            _Mapping = new WorkflowMappingPaneModel(item);
        }
    }
}
