/*
 * Tree view model with root items, a read-only flag, a selected node and a command for selection
 * changes.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Framework.Presentation
{
    public interface ITreeViewModel : IViewModel, IViewModelSelector<ITreeViewItemModel>
    {
        bool ReadOnly { get; }
        IList<ITreeViewItemModel> Items { get; }
        ICommand SelectedItemChangedCommand { get; }
    }
}
