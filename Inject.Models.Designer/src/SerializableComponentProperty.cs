using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Designer
{
    /// <summary>
    /// The XML form of a component property: name, value type and value.
    /// </summary>
    [XmlRoot("Property")]
    public class SerializableComponentProperty : SerializableElementProperty, IComponentProperty
    {
        public bool Serializable
        {
            get { return Attributes == null || !Attributes.OfType<PropertyAttribute>().Any(); }
        }

        public SerializableComponentProperty(IComponentProperty property) : base(property) { }
        public SerializableComponentProperty() { }
    }
}
