/*
 * Workflow pane, composing a trigger plan view and the mapping pane.
 */
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public interface IWorkflowPaneModel : IViewModel
    {
        IWorkflowPlanViewModel Triggers { get; }
        IWorkflowMappingPaneModel Mapping { get; }
    }

}
