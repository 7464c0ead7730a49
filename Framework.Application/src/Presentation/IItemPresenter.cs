/*
 * Exposes commit and cancel commands for an item.
 */
using System.Windows.Input;

namespace Framework.Presentation
{
    public interface IItemPresenter
    {
        ICommand CommitCommand { get; }
        ICommand CancelCommand { get; }
    }
}
