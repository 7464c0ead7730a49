using System;
using System.Xml.Serialization;
using Framework;
using Framework.Application.Data;
using Framework.Reflection;

namespace Inject.Models.Runtime
{
    /// <summary>
    /// Type of a stored column: CLR type, provider type name and number, and size. The type is
    /// serialized by its assembly qualified name.
    /// </summary>
    [XmlInclude(typeof(NumericTypeInfo))]
    public class TypeInfo : ITypeInfo, ICloneable<TypeInfo>
    {
        [XmlIgnore]
        public Type Type { get; set; }

        [XmlAttribute("Type")]
        public string TypeName
        {
            get { return Type != null ? Type.AssemblyQualifiedName : null; }
            set { Type = string.IsNullOrEmpty(value) ? null : Type.GetType(value); }
        }

        public string Name { get; set; }

        public int ProviderType { get; set; }

        public int Size { get; set; }

        public TypeInfo()
        {
        }

        public TypeInfo(Type type)
        {
            Type = type;
            Name = type.Name;
        }

        protected TypeInfo(TypeInfo original)
        {
            Type = original.Type;
            Name = original.Name;
            ProviderType = original.ProviderType;
            Size = original.Size;
        }

        /// <summary>
        /// Numeric types get their precision and scale; others start with no size.
        /// </summary>
        public static TypeInfo Create(Type type)
        {
            return type.IsNumeric() ? new NumericTypeInfo(type) : new TypeInfo(type);
        }

        /// <summary>
        /// A text column of the given length.
        /// </summary>
        public static TypeInfo Create(int size)
        {
            return new TypeInfo(typeof(string)) { Size = size };
        }

        public TypeInfo Clone()
        {
            return DoClone();
        }

        protected virtual TypeInfo DoClone()
        {
            return new TypeInfo(this);
        }
    }
}
