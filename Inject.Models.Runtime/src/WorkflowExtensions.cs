/*
 * Queries a workflow's phase list by type. It returns the first phase of a type or null, all
 * phases of a type in list order as a deferred sequence, and whether any phase currently blocks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Inject.Models.Runtime
{
    public static class WorkflowExtensions
    {
        public static T GetPhase<T>(this Workflow workflow) where T : Phase
        {
            return workflow.Phases.OfType<T>().Select(p => p).FirstOrDefault();
        }

        public static IEnumerable<T> GetPhases<T>(this Workflow workflow) where T : Phase
        {
            return workflow.Phases.OfType<T>().Select(p => p);
        }

        public static bool InBlockingMode(this Workflow workflow)
        {
            return workflow.Phases.Any(p => p.IsBlocking);
        }
    }
}
