/*
 * A phase reporting the Transform type that reaches the application model through its workflow.
 * Workflow and its Application must therefore be set before Model is read. Clone and DoClone copy
 * the phase together with its operations.
 */
using System.Xml.Serialization;

using Inject.Models.Modeler;
using Framework;

namespace Inject.Models.Runtime
{
    public class TransformPhase : Phase, IElement<TransformPhase>
    {
        public override PhaseType PhaseType
        {
            get { return PhaseType.Transform; }
        }

        [XmlIgnore]
        public Model Model
        {
            get { return Workflow.Application.Model; }
        }

        protected TransformPhase(TransformPhase original) : base(original)
        {

        }

        public TransformPhase()
        {

        }

        public new TransformPhase Clone()
        {
            return new TransformPhase(this);
        }

        protected override Phase DoClone()
        {
            return new TransformPhase(this);
        }
    }
}
