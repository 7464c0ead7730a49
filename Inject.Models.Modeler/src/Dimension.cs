/*
 * A Dimension owns an AxisCollection parented to itself. It records a serialized ModelId string
 * alongside a Model back-reference that is not serialized.
 */
using System;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public class Dimension : ModelElement<Dimension>
    {
        private readonly AxisCollection _Axes;

        public AxisCollection Axes
        {
            get
            {
                return _Axes;
            }
        }

        public String ModelId { get; set; }

        [XmlIgnore()]
        public Model Model { get; set; }

        public Dimension()
        {
            _Axes = new AxisCollection(this);
            // A new dimension starts with this fixed ModelId until it is reassigned. Copies keep
            // the original's value.
            ModelId = "040306EA-D6EF-43D4-88C5-810299BB4020";
        }

        public Dimension(Dimension original)
            : base(original)
        {
            ModelId = original.ModelId;
            _Axes = new AxisCollection(this, original.Axes);
        }

        protected override Dimension DoClone()
        {
            return new Dimension(this);
        }

    }
}
