/*
 * Combines tree item, element view model and view opening behaviour, and adds the editing commands
 * a tree element offers.
 */
using Framework.Interactivity;
using System.Windows.Input;
using Microsoft.Practices.Prism.Events;
namespace Inject.Modules.Infrastructure.Presentation
{
    public interface IElementTreeViewItemModel 
        : Framework.Presentation.ITreeViewItemModel
        , IElementViewModel
        , IOpenViewHandler
    {
        /// <summary>
        /// This tells the tree whether the item accepts drops, which DropCommand then handles.
        /// </summary>
        bool AllowDrop { get; }

        ICommand CutCommand { get; }
        ICommand CopyCommand { get; }
        ICommand DropCommand { get; }
        ICommand PasteCommand { get; }
        ICommand RemoveCommand { get; }
        ICommand RenameCommand { get; }
        ICommand MoveUpCommand { get; }
        ICommand MoveDownCommand { get; }
    }
}
