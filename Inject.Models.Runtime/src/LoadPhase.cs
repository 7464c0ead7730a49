using System.Xml.Serialization;
using Framework;
using Framework.Application;

namespace Inject.Models.Runtime
{
    public class LoadPhase : DataActivity, IElement<LoadPhase>
    {
        //
        // Construction
        // --------------------------------------------------------------------

        public LoadPhase() { }

        protected LoadPhase(LoadPhase original)
          : base(original) { }

        /// <summary>
        /// Fixes this phase as the load step of extract, transform and load.
        /// </summary>
        public override PhaseType PhaseType => PhaseType.Load;

        //
        // Implementation
        // --------------------------------------------------------------------
        public LoadPhase Clone()
        {
            // Public typed clone that yields the same copy as DoClone.
            return new LoadPhase(this);
        }

        protected override Phase DoClone()
        {
            return new LoadPhase(this);
        }
    }
}
