/*
 * Keeps a Model's Dimensions list in step with each dimension's Model back-reference. An inserted
 * dimension is removed from the Dimensions of the Model it currently names before it is pointed at
 * the new parent.
 */
using System.Collections.Generic;


namespace Inject.Models.Modeler
{
    public class DimensionCollection : ElementCollection<Model, Dimension>
    {
        public DimensionCollection(Model parent)
            : base(parent)
        {
        }

        public DimensionCollection(Model parent, DimensionCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Model parent, Dimension item)
        {
            if (item.Model != null) item.Model.Dimensions.Remove(item);
            item.Model = parent;
        }
    }
}
