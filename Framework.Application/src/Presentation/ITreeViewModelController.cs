/*
 * Exposes commands to add and remove tree nodes.
 */
using System.Windows.Input;

namespace Framework.Presentation
{
    public interface ITreeViewModelController
    {
        ICommand AddNewCommand { get; }
        ICommand RemoveCommand { get; }
    }
}
