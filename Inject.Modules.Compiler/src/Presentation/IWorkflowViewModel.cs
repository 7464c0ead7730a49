using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Workflow node of the solution tree; opening it shows the workflow pane.
    /// </summary>
    public interface IWorkflowViewModel : ITreeViewItemModel
    {
    }
}
