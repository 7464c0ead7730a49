/*
 * Holds a component's properties keyed by name and reads and writes them as XML under a Properties
 * element. Each property travels as a SerializableComponentProperty record. On reading, the
 * record's Type picks the closed ComponentProperty<T> that is built from it, so each value comes
 * back with its own type.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Inject.Models.Designer {
	[XmlRoot("Properties")]
	public class ComponentPropertyDictionary : Dictionary<string, IComponentProperty>, IComponentPropertyDictionary {
		#region Constructors

		public ComponentPropertyDictionary()
		{ }

		public ComponentPropertyDictionary(IDictionary<string, IComponentProperty> dictionary) : base(dictionary)
		{ }

		#endregion
		#region Interface Implementations

		#region IXmlSerializable

		public XmlSchema GetSchema() => null;

		/// <summary>
		/// An empty &lt;Properties/&gt; element has no end tag, so it is consumed here and the
		/// method returns without looking for one.
		/// </summary>
		public void ReadXml(XmlReader reader) {
			if(reader.IsEmptyElement) {
				reader.Read();
				return;
			}

			// Moves from the start tag to the first child; the loop then reads one property
			// element per pass until it reaches the closing tag.
			if(!reader.Read())
				throw new XmlException("Error in Deserialization of Dictionary");

			while(reader.NodeType != XmlNodeType.EndElement) {
				IComponentProperty property = ReadProperty(reader);

				// Add throws when two elements carry the same name.
				Add(property.Name, property);
			}

			reader.ReadEndElement();
		}

		public void WriteXml(XmlWriter writer) {
			foreach(IComponentProperty property in Values) {
				// Properties whose Serializable flag is false are left out, so they are absent
				// after the next ReadXml.
				if(property.Serializable)
					WriteProperty(writer, property);
			}
		}

		#endregion
		#region IComponentPropertyDictionary

		public IComponentProperty ReadProperty(XmlReader reader) {
			XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SerializableComponentProperty));
			SerializableComponentProperty serializable = serializer.Deserialize(reader) as SerializableComponentProperty;
			Type genericProperty = typeof(ComponentProperty<>);

			Type[] arguments = new Type[] {
				serializable.Type,

			};

			// For example, a record whose Type is double yields ComponentProperty<double>, which
			// must have a constructor taking the record.
			Type targetProperty = genericProperty.MakeGenericType(arguments);
			object[] parameters = new object[] { serializable };

			return (IComponentProperty)System.Activator.CreateInstance(targetProperty, parameters);
		}

		public void WriteProperty(XmlWriter writer, IComponentProperty property) {
			XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SerializableComponentProperty));

			serializer.Serialize(writer, new SerializableComponentProperty(property));
		}

		#endregion

		#endregion
	}
}
