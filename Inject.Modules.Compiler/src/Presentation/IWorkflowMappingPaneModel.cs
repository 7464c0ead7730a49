/*
 * Mapping pane, pairing a model tree with a workflow plan view, plus a toolbar of commands.
 */
using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public interface IWorkflowMappingPaneModel : IViewModel
    {
        CommandItemCollection<object> Toolbar { get; }

        IModelTreeViewModel Model { get; }
        IWorkflowPlanViewModel Plan { get; }
    }

}
