using System.Xml.Serialization;
using Framework;
using System;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// One end of an axis, its value read either as an actual value or as an index.
    /// </summary>
    public class Bound : Element, IBound, ICloneable
    {
        public object Clone()
        {
            return new Bound(this);
        }

        public Bound()
        {

        }

        /// <summary>
        /// Copies the settings but not Axis; the owning collection sets that on insert.
        /// </summary>
        private Bound(Bound bound)
        {
            BoundType = bound.BoundType;
            IndexType = bound.IndexType;
            StartType = bound.StartType;
            Value = bound.Value;
        }

        public Bound(BoundType type)
        {
            BoundType = type;
        }

        public BoundType BoundType { get; set; }

        public IndexType IndexType { get; set; }

        public StartType StartType { get; set; }

        public object Value { get; set; }

        [XmlIgnore]
        public Axis Axis { get; set; }

        /// <summary>
        /// Null unless the bound belongs to an axis whose attribute resolves.
        /// </summary>
        public object Actual
        {
            get 
            { 
                var dimensionAttribute = DimensionAttribute;
                
                return dimensionAttribute != null ? 
                       dimensionAttribute.GetValue(this) : null;
            }
        }

        /// <summary>
        /// The other bound of the same axis; null when detached.
        /// </summary>
        public IBound Opposite
        {
            get { return Axis != null ? (BoundType == BoundType.Lower ? (IBound)Axis.UpperBound : Axis.LowerBound) : null; }
        }

        public IDimensionAttribute DimensionAttribute
        {
            get { return Axis != null ? Axis.DimensionAttribute : null; }
        }
    }
}
