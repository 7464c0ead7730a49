/*
 * Creates a task item for a solution whose checked and enabled states are given at construction.
 */
namespace Inject.Modules.Infrastructure.TaskList
{
    public class ActionTaskItem
        : SolutionTaskItem
    {
        public ActionTaskItem(Inject.Runtime.Solution solution, string label, string icon, bool isChecked, bool enabled)
            : base(solution, label, icon)
        {
            // These are set after the base constructor has stored the solution, label and icon.
            IsChecked = isChecked;
            IsEnabled = enabled;
        }

        /// <summary>
        /// This overload passes false for both flags, so the item starts unchecked and disabled.
        /// </summary>
        public ActionTaskItem(Inject.Runtime.Solution solution, string label, string icon)
            : this(solution, label, icon, false, false) { }

    }
}
