using System;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    /// <summary>
    /// Runs a workflow in the background with all its data in memory: extract, transform and load,
    /// each phase only after the one before it neither failed nor was cancelled.
    /// </summary>
    public class WorkFlowProcess : IWorkFlowProcess, ILoggable
    {
        private readonly Workflow _Workflow;
        private readonly bool _CompleteTransaction;
        private CancellationTokenSource _Cancellation;

        protected Workflow Workflow
        {
            get { return _Workflow; }
        }

        protected bool CompleteTransaction
        {
            get { return _CompleteTransaction; }
        }

        public TaskStatus Status { get; private set; }

        public bool IsRunning
        {
            get { return Status == TaskStatus.Running; }
        }

        public event EventHandler<EventArgs<TaskStatus>> RunCompleted;

        public WorkFlowProcess(Workflow workflow, bool completeTransaction)
        {
            _Workflow = workflow;
            _CompleteTransaction = completeTransaction;
            Status = TaskStatus.Created;
        }

        /// <summary>
        /// Returns at once; RunCompleted tells the final status. Starting a running process does
        /// nothing.
        /// </summary>
        public void Start()
        {
            if (IsRunning)
                return;
            var cancellation = new CancellationTokenSource();
            _Cancellation = cancellation;
            Status = TaskStatus.Running;
            Task.Factory.StartNew(() => Finish(cancellation), TaskCreationOptions.LongRunning);
        }

        private void Finish(CancellationTokenSource cancellation)
        {
            TaskStatus status;
            try
            {
                status = Run(cancellation);
            }
            catch (Exception e)
            {
                this.Error(e, Workflow, Resources.PhaseFaulted, Workflow.Name);
                status = TaskStatus.Faulted;
            }
            Status = cancellation.IsCancellationRequested ? TaskStatus.Canceled : status;
            if (RunCompleted != null)
                RunCompleted(this, new EventArgs<TaskStatus>(Status));
        }

        protected virtual TaskStatus Run(CancellationTokenSource cancellation)
        {
            var work = new WorkflowUnitOfWork(Workflow, CompleteTransaction);
            work.Extract(cancellation);
            if (IsGoing(work.Status))
                work.Transform(cancellation);
            if (IsGoing(work.Status))
                work.Load(cancellation);
            return work.Status == TaskStatus.Running ? TaskStatus.RanToCompletion : work.Status;
        }

        private static bool IsGoing(TaskStatus status)
        {
            return status != TaskStatus.Faulted && status != TaskStatus.Canceled;
        }

        public void Cancel()
        {
            if (_Cancellation != null)
                _Cancellation.Cancel();
        }

        /// <summary>
        /// Cancels a run still going; it ends on its own thread.
        /// </summary>
        public void Dispose()
        {
            Cancel();
        }
    }
}
