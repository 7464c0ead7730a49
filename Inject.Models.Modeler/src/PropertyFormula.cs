/*
 * A formula bound to a property, whose Model is reached through the property's classifier. The
 * Model getter throws while Property is unset, and a copy made by DoClone starts without a
 * Property.
 */
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    public class PropertyFormula : Formula
    {
        [XmlIgnore()]
        public Property Property { get; set; }

        [XmlIgnore()]
        public override Model Model
        {
            get { return Property.Classifier.Model; }
        }

        public PropertyFormula()
        {
        }

        private PropertyFormula(PropertyFormula formula)
            : base(formula)
        {
        }

        protected override Formula DoClone()
        {
            return new PropertyFormula(this);
        }

    }
}
