/*
 * Creates a solution task item that groups others and starts out enabled.
 */
namespace Inject.Modules.Infrastructure.TaskList
{
    public class GroupTaskItem
        : SolutionTaskItem
    {
        /// <summary>
        /// The constructor is protected, so only derived classes can create a group.
        /// </summary>
        protected GroupTaskItem(Inject.Runtime.Solution solution, string label, string icon)
            : base(solution, label, icon)
        {
            IsEnabled = true;
        }

    }
}
