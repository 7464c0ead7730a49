/*
 * Exposes the current and last positions and commands for moving through a list: to a target, to a
 * position, to first, last, previous and next, plus a selection-changed command.
 */
using System.Windows.Input;

namespace Framework.Presentation
{
    public interface IListViewModelPager
    {
        int LastPosition { get; }
        int CurrentPosition { get; }

        ICommand SelectionChangedCommand { get; }
        ICommand MoveToCommand { get; }
        ICommand MoveToPositionCommand { get; }
        ICommand MoveToFirstCommand { get; }
        ICommand MoveToLastCommand { get; }
        ICommand MoveToPreviousCommand { get; }
        ICommand MoveToNextCommand { get; }
    }
}
