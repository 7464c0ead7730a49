/*
 * Keeps an Association's References list in step with each reference's Association back-reference.
 * An inserted reference is removed from its previous Association's References before it is pointed
 * at the new parent.
 */
using System.Collections.Generic;

namespace Inject.Models.Modeler
{
    public class ReferenceCollection : ElementCollection<Association, Reference>
    {
        public ReferenceCollection(Association parent)
            : base(parent)
        {
        }

        public ReferenceCollection(Association parent, ReferenceCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Association parent, Reference item)
        {
            if (item.Association != null) item.Association.References.Remove(item);
            item.Association = parent;
        }
    }
}
