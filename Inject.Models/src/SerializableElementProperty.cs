/*
 * Untyped carrier for an IElementProperty during XML writing and reading. It stores the name, type
 * and value. The type travels as an assembly-qualified name, and the value is written inside a
 * Value child element by an XmlSerializer built for that type. The constructor copies Attributes,
 * but they are neither written nor read.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.ComponentModel;
using Framework.Collections;
using Framework;

namespace Inject.Models
{
    [XmlRoot("Property")]
    public class SerializableElementProperty : IElementProperty, IXmlSerializable
    {
        #region Properties
        public String Name { get; private set; }
        [XmlIgnore]
        public Type Type { get; private set; }
        [XmlElement("Type"),
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)
        ]
        public String AssemblyQualifiedTypeName
        {
            get
            {
                return Type == null ? null : Type.AssemblyQualifiedName;
            }
            set
            {
                Type = string.IsNullOrEmpty(value) ? null : Type.GetType(value);
            }
        }

        public Attribute[] Attributes { get; private set; }

        private Object Value { get; set; }
        #endregion
        #region Constructor
        public SerializableElementProperty(IElementProperty property)
        {
            Name = property.Name;
            Type = property.Type;
            Value = property.GetValue();
            Attributes = property.Attributes;
        }
        public SerializableElementProperty() { }
        #endregion

        #region IElementProperty
        object IElementProperty.GetValue() { return Value; }
        void IElementProperty.SetValue(object obj) { Value = obj; }
        #endregion

        #region IXmlSerializable
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Name and Type come from attributes of the Property element; Type must be set before
            // the Value element is read, because its serializer is built from it.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Property")
            {
                Name = reader["Name"];
                AssemblyQualifiedTypeName = reader["Type"];
                reader.Read();
                if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == "Value")
                {
                    reader.ReadStartElement("Value");
                    Value = new XmlSerializer(Type).Deserialize(reader); ;
                    reader.ReadEndElement();
                }
                // Moves past the closing Property element so the caller's loop can read the next
                // property.
                reader.Read();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the attributes that ReadXml expects; the XmlSerializer that calls this method
            // writes the enclosing Property element.
            writer.WriteAttributeString("Name", Name);
            writer.WriteAttributeString("Type", AssemblyQualifiedTypeName);
            writer.WriteStartElement("Value");
            new XmlSerializer(Type).Serialize(writer, Value);
            writer.WriteEndElement();
        }
        #endregion
        #region ICloneable
        public object Clone() { return new SerializableElementProperty(this); }
        #endregion
        #region IEquatable<IElementProperty>
        public bool Equals(IElementProperty other)
        {
            if (Name != other.Name) return false;
            if (Type != other.Type) return false;
            return object.Equals(Value, other.GetValue());
        }
        #endregion
    }
}
