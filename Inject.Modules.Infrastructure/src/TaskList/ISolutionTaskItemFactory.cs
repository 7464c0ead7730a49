/*
 * Reports whether a task item can be built for a solution and builds it.
 */
using Inject.Runtime;
namespace Inject.Modules.Infrastructure.TaskList
{
    public interface ISolutionTaskItemFactory
    {
        bool CanCreate(Solution solution);
        ISolutionTaskItem Create(Solution solution);
    }
}
