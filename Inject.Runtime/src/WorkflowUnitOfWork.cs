/*
 * Runs a workflow's extract, transform and load phases as three separate calls that share one data
 * context, built from the workflow when the object is constructed. Each call finds its phase on
 * the workflow and runs it through a phase runner, unless the phase is missing or cancellation was
 * already requested. The runner's TaskStatus is copied into Status, and the call returns true only
 * for RanToCompletion. Nothing here enforces the order in which the three calls are made.
 */
using System.Threading;
using System.Threading.Tasks;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    
    public class WorkflowUnitOfWork : IWorkflowUnitOfWork
    {
        private readonly Workflow _Workflow;
        private readonly DataContext _Context;
        /// <summary>
        /// Only the load phase runner receives this flag; the one-argument constructor sets it to
        /// true.
        /// </summary>
        private readonly bool _CompleteTransaction;
        
        public TaskStatus Status { get; private set; }

        #region Properties
        private Workflow Workflow { get { return _Workflow; } }
        private DataContext Context { get { return _Context; } }
        private bool CompleteTransaction { get { return _CompleteTransaction; } }
        #endregion Properties

        #region Constructors
        public WorkflowUnitOfWork(Workflow workflow, bool completeTransaction)
        {
            _Workflow = workflow;
            this.Status = TaskStatus.WaitingForActivation;
            _CompleteTransaction = completeTransaction;
            // The same context instance is handed to every phase runner this object creates.
            _Context = DataContextFactory.Create(workflow);
        }

        public WorkflowUnitOfWork(Workflow workflow) : this(workflow, true) { }      
        #endregion Constructors

        #region Public Methods
        public bool Transform(CancellationTokenSource cancellation)
        {
            var phase = Workflow.GetPhase<TransformPhase>();
            // If the phase is missing or cancellation was requested, the method returns false and
            // Status keeps whatever value it had before.
            switch (phase != null && !cancellation.IsCancellationRequested)
            {
                case true:
                    // The runner is disposed only after its status has been copied, whether the
                    // method returns or throws.
                    using (var phaseRunner = new WorkflowTransformPhase(phase, Context))
                    {
                        phaseRunner.Start(cancellation);
                        this.Status = phaseRunner.Status;
                        return this.Status == TaskStatus.RanToCompletion;
                    }
                default:
                    return false;
            }
        }

        public bool Extract(CancellationTokenSource cancellation)
        {
            // This is set before the phase check, so a skipped extract still leaves Status at
            // Running instead of WaitingForActivation.
            this.Status = TaskStatus.Running;
            var phase = Workflow.GetPhase<ExtractPhase>();
            switch (phase != null && !cancellation.IsCancellationRequested)
            {
                case true:
                    using (var phaseRunner = new WorkflowExtractPhase(phase, Context))
                    {
                        phaseRunner.Start(cancellation);
                        this.Status = phaseRunner.Status;
                        return this.Status == TaskStatus.RanToCompletion;
                    }
                default:
                    return false;
            }
        }

        public bool Load(CancellationTokenSource cancellation)
        {
            var phase = Workflow.GetPhase<LoadPhase>();
            switch (phase != null && !cancellation.IsCancellationRequested)
            {
                case true:
                    // Unlike the other two runners, this one also gets the transaction flag.
                    using (var phaseRunner = new WorkflowLoadPhase(phase, Context, CompleteTransaction))
                    {
                        phaseRunner.Start(cancellation);
                        this.Status = phaseRunner.Status;
                        return this.Status == TaskStatus.RanToCompletion;
                    }
                default:
                    return false;
            }
        }
        #endregion Public Methods
    }
}
