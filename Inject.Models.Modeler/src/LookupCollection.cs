/*
 * Keeps a Property's Lookups list in step with each lookup's Property back-reference. An inserted
 * lookup is removed from the Lookups of its previous Property before it is pointed at the new
 * parent.
 */
using System.Collections.Generic;

using System.Linq;

namespace Inject.Models.Modeler
{
    public class LookupCollection : ElementCollection<Property, Lookup>
    {
        public LookupCollection(Property parent)
            : base(parent)
        {
        }

        public LookupCollection(Property parent, LookupCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Property parent, Lookup item)
        {
            if (item.Property != null) item.Property.Lookups.Remove(item);
            item.Property = parent;
        }
    }
}
