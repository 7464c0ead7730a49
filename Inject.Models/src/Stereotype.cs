/*
 * A stereotype describes a target type through named property entries taken from that type's
 * public instance properties marked with StereotypeAttribute, and exposes them to property editors
 * as a custom type descriptor. GetProperties fills the collection from the target type on first
 * use if it is still empty, then wraps each entry in an ElementPropertyDescriptor. Match treats
 * the stereotype's non-null values as conditions an element's values must meet. Equality compares
 * entries by name and value, XML serialization writes the type name as an attribute plus an
 * optional Properties element, and Clone builds a new stereotype with its own collection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Framework.Reflection;

namespace Inject.Models
{
    /// <summary>
    /// Wraps a target type that contains a collection of properties with Stereotype attributes and provides a custom dynamic model for property editing.
    /// </summary>
    public class Stereotype : DefaultTypeDescriptor, IElementDescriptor, ICustomTypeDescriptor, IXmlSerializable, IEquatable<Stereotype>, ICloneable
    {
        /// <summary>
        /// Filled by Build, by ReadXml or by callers through Properties; readonly, so one
        /// collection instance serves the object's whole life.
        /// </summary>
        private readonly ElementPropertyCollection _Properties;

        /// <summary>
        /// The target type that the stereotype defines.
        /// </summary>
        [XmlIgnore]
        public Type TargetType { get; set; }

        /// <summary>
        /// The Assembly Qualified Name of the target type that the stereotype defines.
        /// </summary>
        [XmlElement("Type")]
        public string AssemblyQualifiedTypeName
        {
            get
            {
                return TargetType != null ? TargetType.AssemblyQualifiedName : null;
            }
            set
            {
                // Type.GetType returns null for a name it cannot resolve, so an unknown type name
                // leaves TargetType null instead of throwing here.
                TargetType = (string.IsNullOrEmpty(value) ? null : Type.GetType(value));
            }
        }

        /// <summary>
        /// The collection of custom dynamic properties defined by the stereotype.
        /// </summary>
        public ElementPropertyCollection Properties
        {
            get
            {
                return _Properties;
            }
        }

        public Stereotype()
        {
            _Properties = new ElementPropertyCollection();
        }

        /// <summary>
        /// Used by Clone; the clone gets a separate collection instance built from the original's
        /// entries.
        /// </summary>
        protected Stereotype(Stereotype original)
        {
            TargetType = original.TargetType;
            _Properties = new ElementPropertyCollection(original.Properties);
        }

        /// <summary>
        /// Creates a stereotype from the given type.
        /// </summary>
        /// <returns></returns>
        public static Stereotype Create<T>()
        {
            // The collection stays empty until GetProperties runs Build against this type.
            return new Stereotype { TargetType = typeof(T) };
        }

        /// <summary>
        /// Build appends without clearing, so GetProperties calls it only while the collection is
        /// empty; the false flags mean only attributes declared directly on each property count.
        /// </summary>
        private void Build()
        {
            var properties = TargetType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var property in properties)
            {
                if (AttributeHelper.IsDefined<StereotypeAttribute>(property, false))
                {
                    var attributes = property.GetCustomAttributes(false).OfType<Attribute>().ToArray();

                    // The generic argument is the property's own type, so an int property yields
                    // ElementProperty<int>, created with the property's name and attributes.
                    var elementProperty = Activator.CreateInstance(typeof(ElementProperty<>).MakeGenericType(property.PropertyType), property.Name, attributes) as IElementProperty;

                    Properties.Add(elementProperty);
                }
            }
        }

        /// <summary>
        /// Determines if the given element matches the stereotype.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        public bool Match<T>(T element)
        {
            // The cast to object lets the null check compile for an unconstrained T; value types
            // are never null and continue.
            if ((object)element == null)
            {
                return false;
            }

            // Values are read from element by reflection, so element must be an instance of
            // TargetType or a derived type, or PropertyInfo.GetValue throws.
            var properties = TargetType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var property in properties)
            {
                if (AttributeHelper.IsDefined<StereotypeAttribute>(property, false))
                {
                    // SingleOrDefault throws if two entries share a name, and a missing entry
                    // yields null. A null value acts as a wildcard: with Color set to "Red" and
                    // Size unset, any element whose Color equals "Red" matches whatever its Size.
                    var value = Properties.Where(p => p.Name == property.Name).Select(p => p.GetValue()).SingleOrDefault();

                    if (value != null && !value.Equals(property.GetValue(element, null)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the properties for this instance of a component using the attribute array as a filer.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // A stereotype loaded from XML with entries skips reflection; a target with no marked
            // properties reruns Build on every call.
            if (Properties.Count == 0)
            {
                Build();
            }

            var properties = from p in Properties select new ElementPropertyDescriptor(this, p);

            return new PropertyDescriptorCollection(properties.ToArray());
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return GetProperties((Attribute[])null);
        }

        #region IClone Support

        public object Clone()
        {
            return new Stereotype(this);
        }

        #endregion

        #region IEquatable<Stereotype> Support

        /// <summary>
        /// A property name absent from other fails the match; a stereotype with no entries equals
        /// any non-null stereotype. A null other throws here, which Equals(object) and the ==
        /// operator avoid by checking for null first.
        /// </summary>
        public bool Equals(Stereotype other)
        {
            foreach (var property in Properties)
            {
                var found = other.Properties.SingleOrDefault(p => p.Name == property.Name);

                if (found == null)
                {
                    return false;
                }

                if (!property.Equals(found))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region IXmlSerializable Support

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The Type attribute must be read while the reader is still on the Stereotype start
            // tag, before Read moves into its content.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Stereotype")
            {
                AssemblyQualifiedTypeName = reader["Type"];
                reader.Read();

                if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Properties")
                {
                    reader.ReadStartElement("Properties");
                    // Entries read here are appended to whatever the collection already holds.
                    Properties.ReadXml(reader);
                    reader.ReadEndElement();
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// The caller writes the enclosing element; Properties is written only when non-empty,
        /// matching ReadXml, which treats it as optional.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Type", AssemblyQualifiedTypeName);

            if (Properties.Count > 0)
            {
                writer.WriteStartElement("Properties");
                Properties.WriteXml(writer);
                writer.WriteEndElement();
            }
        }

        #endregion

        #region Value Equality Support

        public override int GetHashCode()
        {
            // Equals ignores TargetType and any extra properties on the other instance, so no
            // member can safely contribute to the hash code.
            return 0;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Stereotype;

            // The comparison uses the overloaded != operator, whose reference checks handle null
            // without recursing into Equals.
            return other != (Stereotype)null && Equals(other);
        }

        /// <summary>
        /// Reference checks come first, so two nulls compare equal and a single null compares
        /// unequal without calling Equals on a null instance.
        /// </summary>
        public static bool operator ==(Stereotype stereotype1, Stereotype stereotype2)
        {
            if (ReferenceEquals(stereotype1, stereotype2))
            {
                return true;
            }

            if (ReferenceEquals(stereotype1, null))
            {
                return false;
            }

            if (ReferenceEquals(stereotype2, null))
            {
                return false;
            }

            return stereotype1.Equals(stereotype2);
        }

        public static bool operator !=(Stereotype stereotype1, Stereotype stereotype2)
        {
            return !(stereotype1 == stereotype2);
        }

        #endregion
    }
}
