/*
 * Typed element property whose Serializable flag depends on whether its attributes include a
 * PropertyAttribute.
 */
using System;
using System.Linq;

namespace Inject.Models.Designer
{
    public class ComponentProperty<T> : ElementProperty<T>, IComponentProperty
    {
        public bool Serializable
        {
            get
            {
                // A null or empty attribute array gives true. Otherwise any PropertyAttribute in
                // the array makes it false.
                return Attributes == null || Attributes.Length == 0 || Attributes.OfType<PropertyAttribute>().Count() == 0;
            }
        }

        public ComponentProperty(string name, Attribute[] attributes) : base(name, attributes) { }
        public ComponentProperty(IComponentProperty property) : base(property) { }
        public ComponentProperty(string name) : base(name) { }
    }
}
