using System.Xml.Serialization;
using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// One dimension axis with a lower and an upper bound; its attribute is resolved lazily from
    /// the owning dimension.
    /// </summary>
    public class Axis : ModelElement<Axis>
    {
        IDimensionAttribute _DimensionAttribute;
        public Axis()
        {
            LowerBound = new Bound { BoundType = BoundType.Lower };
            UpperBound = new Bound { BoundType = BoundType.Upper };
        }

        /// <summary>
        /// Bounds are cloned so the copy does not share bound objects with the original.
        /// </summary>
        protected Axis(Axis axis) : base(axis)
        {
            AttributeId = axis.AttributeId;

            LowerBound = axis.LowerBound.Clone() as Bound;
            UpperBound = axis.UpperBound.Clone() as Bound;
            DisplayLength = axis.DisplayLength;
            DisplayFormat = axis.DisplayFormat;
        }

        public string AttributeId { get; set; }

        public Bound LowerBound { get; set; }

        public Bound UpperBound { get; set; }

        [XmlIgnore]
        public System.Type PropertyType { get; set; }

        /// <summary>
        /// Serialized form of PropertyType; an empty or null string loads as null, and a name
        /// Type.GetType cannot resolve also gives null.
        /// </summary>
        [XmlElement("PropertyType")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.ComponentModel.Browsable(false)]
        public string AssemblyQualifiedTypeName
        {
            get { return PropertyType == null ? null : PropertyType.AssemblyQualifiedName; }
            set { PropertyType = string.IsNullOrEmpty(value) ? null : System.Type.GetType(value); }
        }

        /// <summary>
        /// Empty string, never null, when no attribute can be resolved.
        /// </summary>
        public string PropertyName
        {
            get
            {
                var dimensionAttribute = DimensionAttribute;
                
                return dimensionAttribute != null ? dimensionAttribute.Id : string.Empty;
            }
        }

        public int DisplayLength { get; set; }

        public string DisplayFormat { get; set; }

        public ISeries Series
        {
            get { return DimensionAttribute != null ? DimensionAttribute.GetSeries(LowerBound, UpperBound) : null; }
        }

        [XmlIgnore]
        public Dimension Dimension { get; set; }

        /// <summary>
        /// Null while the axis has no dimension. Once created the attribute is cached, so changing
        /// AttributeId or Dimension later does not refresh it.
        /// </summary>
        public IDimensionAttribute DimensionAttribute
        {
            get
            {
                if (Dimension == null)
                {
                    return null;
                }
                else if (_DimensionAttribute == null)
                {
                    _DimensionAttribute = DimensionAttributeFactory.Create(Dimension.ModelId, AttributeId);
                }
            
                return _DimensionAttribute;
            }
        }

        protected override Axis DoClone()
        {
            return new Axis(this);
        }
    }
}
