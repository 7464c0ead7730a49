/*
 * Typed, named property values and the list that holds them. ElementProperty<T> keeps a name,
 * attributes and a value of T, reached through the untyped IElementProperty methods.
 * ElementPropertyCollection keeps at most one property per name and writes each item through
 * SerializableElementProperty. On reading, it rebuilds an ElementProperty of the recorded type
 * from that intermediate object.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Framework;
using System.Xml;
using Framework.Collections;

namespace Inject.Models
{
    public class ElementProperty<T> : IElementProperty
    {
        #region Properties
        public String Name
        {
            get
            {
                return _Name;
            }
            protected set
            {
                _Name = value;
            }
        }

        public Type Type { get { return typeof(T); } }

        protected T Value { get; set; }

        public Attribute[] Attributes { get { return _Attributes; } }
        #endregion

        #region Fields
        private String _Name;
        private readonly Attribute[] _Attributes;
        #endregion

        #region Constructors
        public ElementProperty(String name, Attribute[] attributes)
        {
            Name = name;
            _Attributes = attributes;
        }

        /// <summary>
        /// Copies name, attributes and value from any IElementProperty; the value is cast to T, so
        /// a value of another type throws.
        /// </summary>
        public ElementProperty(IElementProperty property)
            : this(property.Name, property.Attributes)
        {
            ((IElementProperty)this).SetValue(property.GetValue());
        }

        public ElementProperty(String name) : this(name, null) { }
        #endregion

        #region IElementProperty
        object IElementProperty.GetValue() { return Value; }
        /// <summary>
        /// Casts to T, so a mismatched object raises an exception instead of being stored.
        /// </summary>
        void IElementProperty.SetValue(object obj) { Value = (T)obj; }
        #endregion

        #region ICloneable
        /// <summary>
        /// Goes through the copy constructor, so the clone shares the value object rather than
        /// duplicating it.
        /// </summary>
        public object Clone() { return new ElementProperty<T>(this); }
        #endregion

        #region IEquatable<IElementProperty>
        /// <summary>
        /// Properties match when name, type and value all agree; values use object.Equals, so two
        /// null values count as equal.
        /// </summary>
        public bool Equals(IElementProperty other)
        {
            if (Name != other.Name) return false;
            if (Type != other.Type) return false;
            return object.Equals(Value, other.GetValue());
        }
        #endregion
    }

    public class ElementPropertyCollection : ObservableList<IElementProperty>, IXmlSerializable
    {
        #region Constructor
        public ElementPropertyCollection() { }
        public ElementPropertyCollection(ElementPropertyCollection original)
        {
            CopyFrom(original);
        }
        #endregion

        #region Methods
        private void CopyFrom(ElementPropertyCollection original)
        {
            foreach (var item in original)
                Add(item.Clone() as IElementProperty);
        }
        #endregion

        #region ObservableList
        /// <summary>
        /// An insertion whose Name matches an existing item is skipped without error, so names stay
        /// unique within the collection.
        /// </summary>
        protected override void InsertItem(int index, IElementProperty value)
        {
            if (this.Count(v => v.Name == value.Name) == 0)
                base.InsertItem(index, value);
        }
        #endregion

        #region IXmlSerializable
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads one property element after another until the reader reaches an end element, which
        /// is expected to close this collection.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            while (reader.NodeType != XmlNodeType.EndElement)
                Add(ReadProperty(reader));
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (var item in this)
                WriteProperty(writer, item);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Deserializes the intermediate SerializableElementProperty, then builds ElementProperty
        /// of the recorded type through its copy constructor, so the value is cast to that type.
        /// </summary>
        public IElementProperty ReadProperty(XmlReader reader)
        {
            var serializer = new XmlSerializer(typeof(SerializableElementProperty));
            var sProp = serializer.Deserialize(reader) as SerializableElementProperty;
            var type = typeof(ElementProperty<>).MakeGenericType(sProp.Type);
            return Activator.CreateInstance(type, new Object[] { sProp }) as IElementProperty;
        }

        public void WriteProperty(XmlWriter writer, IElementProperty property)
        {
            var serializer = new XmlSerializer(typeof(SerializableElementProperty));
            serializer.Serialize(writer, new SerializableElementProperty(property));
        }
        #endregion
    }
}
