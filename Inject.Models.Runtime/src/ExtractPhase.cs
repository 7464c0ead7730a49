/*
 * A data activity phase with no state of its own. It keeps the base PhaseType of Extract, and both
 * Clone and DoClone copy its mappings, filters and operations.
 */
using System.Xml.Serialization;

using Framework;

namespace Inject.Models.Runtime
{
    public class ExtractPhase : DataActivity, IElement<ExtractPhase>
    {
        protected ExtractPhase(ExtractPhase original) : base(original)
        {
            
        }

        public ExtractPhase()
        {

        }

        public new ExtractPhase Clone()
        {
            return new ExtractPhase(this);
        }

        protected override Phase DoClone()
        {
            return new ExtractPhase(this);
        }
    }
}
