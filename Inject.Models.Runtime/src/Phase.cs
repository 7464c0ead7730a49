/*
 * Base workflow phase that owns an operation list parented to itself and blocks when any operation
 * blocks. PhaseType is Extract unless a subclass overrides it. The XmlInclude attributes let the
 * subclasses be serialized through this type.
 */
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
    [XmlInclude(typeof (ExtractPhase))]
    [XmlInclude(typeof (TransformPhase))]
    [XmlInclude(typeof (LoadPhase))]
    public class Phase : WorkflowElement<Phase>
    {
        private readonly OperationCollection _Operations;

        public OperationCollection Operations
        {
            get { return _Operations; }
        }

        public virtual PhaseType PhaseType
        {
            get { return PhaseType.Extract; }
        }

        public override bool IsBlocking
        {
            get { return Operations.Any(o => o.IsBlocking); }
        }

        [XmlIgnore]
        public Workflow Workflow { get; set; }

        protected Phase(Phase original) : base(original)
        {
            _Operations = new OperationCollection(this, original.Operations);
        }

        public Phase()
        {
            _Operations = new OperationCollection(this);
        }

        protected override Phase DoClone()
        {
            return new Phase(this);
        }
    }
}
