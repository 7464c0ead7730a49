using System.Threading;
using System.Threading.Tasks;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    /// <summary>
    /// Runs a workflow whose load goes through pipeline stages, one per load source.
    /// </summary>
    public class PipelineProcess : WorkFlowProcess
    {
        public PipelineProcess(Workflow workflow, bool completeTransaction)
            : base(workflow, completeTransaction)
        {
        }

        protected override TaskStatus Run(CancellationTokenSource cancellation)
        {
            using (var work = new PipelineUnitOfWork(Workflow, CompleteTransaction, cancellation))
            {
                return work.Start();
            }
        }
    }
}
