/*
 * Keeps an Unpivot's Mapping list in step with each mapping's Unpivot back-reference. An inserted
 * mapping is removed from its previous Unpivot's Mapping before it is pointed at the new parent.
 */
using System.Collections.Generic;

namespace Inject.Models.Modeler
{
    public class UnpivotMappingCollection : ElementCollection<Unpivot, UnpivotMapping>
    {
        public UnpivotMappingCollection(Unpivot parent)
            : base(parent)
        {
        }

        public UnpivotMappingCollection(Unpivot parent, UnpivotMappingCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Unpivot parent, UnpivotMapping item)
        {
            if (item.Unpivot != null) item.Unpivot.Mapping.Remove(item);
            item.Unpivot = parent;
        }
    }
}
