using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Framework.Collections
{
	/// <summary>
	/// A serializable <see cref="Dictionary{TKey,TValue}"/>.
	/// </summary>
	/// <typeparam name="TKey">Key</typeparam>
	/// <typeparam name="TValue">Value</typeparam>
	[XmlRoot("Dictionary")]
	public class SerializableDictionary<TKey, TValue>
	  : Dictionary<TKey, TValue>, IXmlSerializable
	{
		#region SerializableDictionary()

		/// <summary>
		/// Initializes a new instance of the SerializableDictionary class.
		/// </summary>
		public SerializableDictionary()
		  : base()
		{
		}

		#endregion SerializableDictionary()

		#region SerializableDictionary(IDictionary<TKey, TValue>)

		/// <summary>
		/// Initializes a new instance of the SerializableDictionary class.
		/// </summary>
		/// <param name="dictionary">A dictionary</param>
		public SerializableDictionary(IDictionary<TKey, TValue> dictionary)
		  : base(dictionary)
		{
		}

		#endregion SerializableDictionary(IDictionary<TKey, TValue>)

		#region SerializableDictionary(IEqualityComparer<TKey>)

		/// <summary>
		/// Initializes a new instance of the SerializableDictionary class.
		/// </summary>
		/// <param name="comparer">comparer</param>
		public SerializableDictionary(IEqualityComparer<TKey> comparer)
		  : base(comparer)
		{
		}

		#endregion SerializableDictionary(IEqualityComparer<TKey>)

		#region SerializableDictionary(Int32)

		/// <summary>
		/// Initializes a new instance of the SerializableDictionary class.
		/// </summary>
		/// <param name="capacity">Capacity</param>
		public SerializableDictionary(int capacity)
		  : base(capacity)
		{
		}

		#endregion SerializableDictionary(Int32)

		#region SerializableDictionary(IDictionary<TKey, TValue>, IEqualityComparer<TKey>)

		/// <summary>
		/// Initializes a new instance of the SerializableDictionary class.
		/// </summary>
		/// <param name="dictionary">Dictionary</param>
		/// <param name="comparer">Comparer</param>
		public SerializableDictionary(IDictionary<TKey, TValue> dictionary, IEqualityComparer<TKey> comparer)
		  : base(dictionary, comparer)
		{
		}

		#endregion SerializableDictionary(IDictionary<TKey, TValue>, IEqualityComparer<TKey>)

		#region SerializableDictionary(Int32, IEqualityComparer<TKey>)

		/// <summary>
		/// Initializes a new instance of the SerializableDictionary class.
		/// </summary>
		/// <param name="capacity">Capacity</param>
		/// <param name="comparer">Comparer</param>
		public SerializableDictionary(int capacity, IEqualityComparer<TKey> comparer)
		  : base(capacity, comparer)
		{
		}

		#endregion SerializableDictionary(Int32, IEqualityComparer<TKey>)

		#region GetSchema()

		/// <summary>
		/// Gets the xml schema.
		/// </summary>
		/// <returns>The xml schema.</returns>
		public virtual XmlSchema GetSchema()
		{
			// Returning null is the IXmlSerializable rule for types without their own schema.
			return null;
		}

		#endregion GetSchema()

		#region ReadXml(XmlReader)

		/// <summary>
		/// Reads the xml.
		/// </summary>
		/// <param name="reader">The reader.</param>
		public virtual void ReadXml(XmlReader reader)
		{
			// Serializers for both types are built fresh on every read and write.
			var keySerializer = new XmlSerializer(typeof(TKey));
			var valueSerializer = new XmlSerializer(typeof(TValue));

			// This must be captured before Read, because reading moves past an empty Dictionary
			// element such as a self-closing tag.
			bool wasEmpty = reader.IsEmptyElement;
			if (reader.Read())
			{
				if (!wasEmpty)
				{
					// Each Item must hold a Key and then a Value element, in that order. Any other
					// shape throws XmlException.
					while (reader.NodeType != XmlNodeType.EndElement)
					{
						reader.ReadStartElement("Item");

						reader.ReadStartElement("Key");
						var key = (TKey)keySerializer.Deserialize(reader);
						reader.ReadEndElement();

						reader.ReadStartElement("Value");
						var value = (TValue)valueSerializer.Deserialize(reader);
						reader.ReadEndElement();

						// A key that appears twice in the XML makes Add throw.
						this.Add(key, value);

						reader.ReadEndElement();
						// Skips whitespace so the EndElement test sees the next real node.
						reader.MoveToContent();
					}

					// Consumes the closing Dictionary tag so the outer reader continues after it.
					reader.ReadEndElement();
				}
			}
			else if (!wasEmpty)
			{
				throw new XmlException("Error in Deserialization of Dictionary");
			}
		}

		#endregion ReadXml(XmlReader)

		#region WriteXml(XmlWriter)

		/// <summary>
		/// Writes the xml.
		/// </summary>
		/// <param name="writer">The writer.</param>
		public virtual void WriteXml(XmlWriter writer)
		{
			var keySerializer = new XmlSerializer(typeof(TKey));
			var valueSerializer = new XmlSerializer(typeof(TValue));

			// Writes only the Item elements, because the serializer writes the enclosing root
			// element itself.
			foreach (var key in this.Keys)
			{
				writer.WriteStartElement("Item");

				writer.WriteStartElement("Key");
				keySerializer.Serialize(writer, key);
				writer.WriteEndElement();

				writer.WriteStartElement("Value");
				TValue value = this[key];
				valueSerializer.Serialize(writer, value);
				writer.WriteEndElement();

				writer.WriteEndElement();
			}
		}

		#endregion WriteXml(XmlWriter)
	}
}
