using System;
using System.Threading;
using System.Threading.Tasks;
using Framework.Application.Data;
using Framework.Messaging;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    /// <summary>
    /// Extracts and transforms a workflow's data into one context and hands it to the load stages,
    /// which write it on their own threads.
    /// </summary>
    public sealed class PipelineUnitOfWork : IPipelineUnitOfWork
    {
        private readonly Workflow _Workflow;
        private readonly CancellationTokenSource _Cancellation;
        private readonly DataContext _Context;
        private readonly IPipelineStage<IDataContext<Guid>> _Stage;

        public PipelineUnitOfWork(Workflow workflow, bool completeTransaction, CancellationTokenSource cancellation)
        {
            _Workflow = workflow;
            _Cancellation = cancellation;
            _Context = DataContextFactory.Create(workflow);
            _Stage = PipelineLoadStageFactory.Create(workflow, completeTransaction);
        }

        /// <summary>
        /// The stages start once the context is ready, so no stage thread meets the extraction.
        /// </summary>
        public TaskStatus Start()
        {
            var status = Run(new WorkflowExtractPhase(_Workflow.GetPhase<ExtractPhase>(), _Context));
            var transform = _Workflow.GetPhase<TransformPhase>();
            if (status == TaskStatus.RanToCompletion && transform != null)
                status = Run(new WorkflowTransformPhase(transform, _Context));
            _Stage.Start(_Cancellation);
            if (status == TaskStatus.RanToCompletion)
                _Stage.Accept(_Context);
            var loaded = _Stage.Complete();
            return status == TaskStatus.RanToCompletion ? loaded : status;
        }

        private TaskStatus Run(PhaseTask phase)
        {
            using (phase)
            {
                phase.Start(_Cancellation);
                return phase.Status;
            }
        }

        public void Dispose()
        {
        }
    }
}
