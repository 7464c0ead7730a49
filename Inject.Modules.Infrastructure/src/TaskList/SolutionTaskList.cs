/*
 * Holds the top-level solution task items in an observable list.
 */
using Framework.Collections;
namespace Inject.Modules.Infrastructure.TaskList
{
    public class SolutionTaskList
        : ObservableList<ISolutionTaskItem>
    {
        #region Constructors

        public SolutionTaskList()
        { }

        #endregion
    }
}
