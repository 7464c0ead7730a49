/*
 * Exposes commands to add, remove, search and sort list entries.
 */
using System.Windows.Input;

namespace Framework.Presentation
{
    public interface IListViewModelController
    {
        ICommand AddNewCommand { get; }
        ICommand RemoveCommand { get; }
        ICommand SearchCommand { get; }
        ICommand SortByCommand { get; }
    }
}
