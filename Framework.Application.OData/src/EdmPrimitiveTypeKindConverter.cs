/*
 * Maps EDM primitive kinds to the CLR types used for DataTable columns through a static table
 * filled once in the static constructor. Both Convert overloads end in the same lookup, and
 * anything the table can't answer becomes typeof(object).
 */
using System;
using System.Collections.Generic;
using Microsoft.Data.Edm;

namespace Framework.Application.OData
{
    public sealed class EdmPrimitiveTypeKindConverter
    {
        private static readonly Dictionary<EdmPrimitiveTypeKind, Type> _TypeMap;

        static EdmPrimitiveTypeKindConverter()
        {
            _TypeMap = new Dictionary<EdmPrimitiveTypeKind, Type>();

            // None maps to Object, the same type used as the fallback for unknown kinds and
            // non-primitive references.
            _TypeMap[EdmPrimitiveTypeKind.None] = typeof(Object);
            _TypeMap[EdmPrimitiveTypeKind.Binary] = typeof(byte[]);
            _TypeMap[EdmPrimitiveTypeKind.Boolean] = typeof(Boolean);
            _TypeMap[EdmPrimitiveTypeKind.Byte] = typeof(Byte);
            _TypeMap[EdmPrimitiveTypeKind.DateTime] = typeof(DateTime);
            _TypeMap[EdmPrimitiveTypeKind.DateTimeOffset] = typeof(DateTimeOffset);
            _TypeMap[EdmPrimitiveTypeKind.Decimal] = typeof(Decimal);
            _TypeMap[EdmPrimitiveTypeKind.Double] = typeof(Double);
            _TypeMap[EdmPrimitiveTypeKind.Guid] = typeof(Guid);
            _TypeMap[EdmPrimitiveTypeKind.Int16] = typeof(Int16);
            _TypeMap[EdmPrimitiveTypeKind.Int32] = typeof(Int32);
            _TypeMap[EdmPrimitiveTypeKind.Int64] = typeof(Int64);
            _TypeMap[EdmPrimitiveTypeKind.SByte] = typeof(SByte);
            _TypeMap[EdmPrimitiveTypeKind.Single] = typeof(Single);
            _TypeMap[EdmPrimitiveTypeKind.String] = typeof(String);
            // Binary and Stream both map to byte[], so the resulting type alone can't tell the two
            // kinds apart.
            _TypeMap[EdmPrimitiveTypeKind.Stream] = typeof(byte[]);
            _TypeMap[EdmPrimitiveTypeKind.Time] = typeof(TimeSpan);
        }

        private static Dictionary<EdmPrimitiveTypeKind, Type> TypeMap
        {
            get { return _TypeMap; }
        }

        public static Type Convert(IEdmTypeReference typeReference)
        {
            IEdmPrimitiveTypeReference typeReferenceKind = typeReference as IEdmPrimitiveTypeReference;

            // Entity, complex, collection and other non-primitive references, and a null
            // reference, all fail the as-cast and give typeof(object).
            return typeReferenceKind != null ? Convert(typeReferenceKind.PrimitiveKind()) : typeof(object);
        }

        public static Type Convert(EdmPrimitiveTypeKind primitiveTypeKind)
        {
            Type type;

            // Any kind missing from the table, such as a kind not listed in the static
            // constructor, falls back to Object instead of throwing.
            return TypeMap.TryGetValue(primitiveTypeKind, out type) ? type : typeof(Object);
        }
    }
}
