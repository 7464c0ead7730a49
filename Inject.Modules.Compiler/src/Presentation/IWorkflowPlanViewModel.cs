/*
 * Workflow plan as a tree view model that also selects a tree item, with a toolbar and a filter
 * command.
 */
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using System.Windows.Input;

namespace Inject.Modules.Compiler.Presentation
{
    public interface IWorkflowPlanViewModel : ITreeViewModel,
       IViewModelSelector<ITreeViewItemModel>
    {
        CommandItemCollection<object> Toolbar { get; }
        ICommand FilterCommand { get; }
    }
}
