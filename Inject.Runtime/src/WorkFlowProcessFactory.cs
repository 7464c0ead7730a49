using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class WorkFlowProcessFactory
    {
        public static IWorkFlowProcess Create(Workflow workflow, bool completeTransaction)
        {
            if (CreateInMemory(workflow))
            {
                return new WorkFlowProcess(workflow, completeTransaction);
            }

            return new PipelineProcess(workflow, completeTransaction);
        }

        /// <summary>
        /// Only a pipeline workflow that is not in blocking mode runs as a pipeline; every
        /// other case runs in memory.
        /// </summary>
        private static bool CreateInMemory(Workflow workflow)
        {
            if (workflow.ExecutionMode != ExecutionMode.Pipeline)
            {
                return true;
            }

            if (workflow.InBlockingMode())
            {
                return true;
            }

            return false;
        }
    }
}
