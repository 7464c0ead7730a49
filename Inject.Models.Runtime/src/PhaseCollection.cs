using System.Collections.Generic;
using Framework;
using Framework.Application;

namespace Inject.Models.Runtime
{
    public class PhaseCollection : ElementCollection<Workflow, Phase>
    {
        #region Construction
        public PhaseCollection(Workflow parent)
            : base(parent) { }

        public PhaseCollection(Workflow parent, PhaseCollection original)
            : base(parent, original) { }
        #endregion

        //------------------------------------------------------------
        // Implementation
        //------------------------------------------------------------
        protected override void InsertItem(Workflow parent, Phase item)
        {
            // Moves a phase out of its previous workflow first, so each phase has a single owner.
            if (item.Workflow != null)
                item.Workflow.Phases.Remove(item);

            // Restores the workflow back-reference.
            item.Workflow = parent;
        }

    }


}
