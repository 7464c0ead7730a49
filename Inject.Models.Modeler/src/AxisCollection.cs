using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Ties axes and their bounds back to the owning dimension on insert.
    /// </summary>
    public class AxisCollection : ElementCollection<Dimension, Axis>
    {
        public AxisCollection(Dimension parent) : base(parent)
        {
    
        }

        public AxisCollection(Dimension parent, AxisCollection original) : base(parent, original)
        {

        }

        /// <summary>
        /// Bounds point back at their axis so Bound.Opposite and Bound.Actual work; the null checks
        /// here do not cover the later Dimension access.
        /// </summary>
        protected override void InsertItem(Dimension parent, Axis item)
        {
            if (item != null && item.LowerBound.Axis != item)
            {
                item.LowerBound.Axis = item;
            }

            if (item != null && item.UpperBound.Axis != item)
            {
                item.UpperBound.Axis = item;
            }

            // An axis belongs to one dimension: it is removed from the old one first.
            if (item.Dimension != null)
            {
                item.Dimension.Axes.Remove(item);
            }

            item.Dimension = parent;
        }

    }
}
