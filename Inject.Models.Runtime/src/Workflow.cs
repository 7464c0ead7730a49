using Framework.Application.Data;
using Framework.Scheduling;
using System;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Describes the high-level coordination of workflow processes, being executed according to a callback function.
    /// </summary>
    public class Workflow : WorkflowElement<Workflow>
    {
        //---------------------------------------------------
        // Fields
        //---------------------------------------------------
        private readonly PhaseCollection _Phases;
        /// <summary>
        /// Running process instance; never serialized.
        /// </summary>
        IWorkFlowProcess _Instance;

        //---------------------------------------------------
        // Properties
        //---------------------------------------------------
        public string Scheduling { get; set; }
        public ApplicationStatus Status { get; set; }
        public ExecutionMode ExecutionMode { get; set; }
        public PhaseCollection Phases { get { return _Phases; } }
        [XmlIgnore] public Application Application { get; set; }
        [XmlIgnore]
        public IWorkFlowProcess Instance
        {
            get { return _Instance; }
            set
            {
                // While the current instance is running, assignments are silently ignored, so a
                // running process is never replaced.
                if (_Instance == null || !_Instance.IsRunning)
                    _Instance = value;
            }
        }
        public bool IsRunning { get { return _Instance != null && _Instance.IsRunning; } }


        //---------------------------------------------------
        // Constructors
        //---------------------------------------------------
        public Workflow()
        {
            _Phases = new PhaseCollection(this);
        }

        protected Workflow(Workflow original)
          : base(original)
        {
            // Phases are copied into a new collection; Instance is not copied.
            Scheduling = original.Scheduling;
            ExecutionMode = original.ExecutionMode;
            _Phases = new PhaseCollection(this, original._Phases);
        }

        /// <summary>
        /// Determines whether the current schedule is met based on the callback date.
        /// </summary>
        /// <param name="dateUtc">The callback date.</param>
        /// <returns>True if the current schedule against the execution context has been satisified.</returns>
        public bool IsScheduled(DateTime dateUtc)
        {
            // Empty or null schedule means the workflow runs at every callback.
            if (string.IsNullOrEmpty(Scheduling))
                return true;
            // The expression is parsed again on each call and throws on invalid cron text.
            CronExpression expression = new CronExpression(Scheduling);
            return expression.IsSatisfiedBy(dateUtc);
        }

        protected override Workflow DoClone()
        {
            return new Workflow(this);
        }
    }
}
