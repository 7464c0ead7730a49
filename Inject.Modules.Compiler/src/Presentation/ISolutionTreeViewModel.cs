/*
 * Contract for the solution tree: a tree view model that also tracks a selected tree item, with a
 * title, an icon pack URI, rename, open and property-view commands, and a toolbar.
 */
using Framework.Interactivity;
using Framework.Presentation;
using System.Windows.Input;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ISolutionTreeViewModel : ITreeViewModel,
        IViewModelSelector<ITreeViewItemModel>
    {
        string Title { get; }
        string IconPackUri { get; }

        ICommand RenameCommand { get; }
        ICommand OpenCurrentCommand { get; }
        ICommand ShowPropertyViewCommand { get; }
        CommandItemCollection<object> Toolbar { get; }
    }

}
