/*
 * Maps CLR types to DbType values through a static table filled once in the static constructor.
 * Convert first replaces a nullable type with its underlying type and an enum with its underlying
 * integral type, then looks the result up. Anything not in the table, such as a class or an array
 * other than byte[], falls back to DbType.Object.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Framework.Application.Data
{
    public sealed class Type2DbTypeConverter
    {
        /// <summary>
        /// Shared by every call and written only in the static constructor, so lookups never change
        /// it.
        /// </summary>
        private static readonly Dictionary<Type, DbType> _TypeMap;

        private static Dictionary<Type, DbType> TypeMap
        {
            get { return _TypeMap;  }
        }

        static Type2DbTypeConverter()
        {
            _TypeMap = new Dictionary<Type, DbType>();
            _TypeMap[typeof(Byte)] = DbType.Byte;
            _TypeMap[typeof(SByte)] = DbType.SByte;
            _TypeMap[typeof(Int16)] = DbType.Int16;
            _TypeMap[typeof(UInt16)] = DbType.UInt16;
            _TypeMap[typeof(Int32)] = DbType.Int32;
            _TypeMap[typeof(UInt32)] = DbType.UInt32;
            _TypeMap[typeof(Int64)] = DbType.Int64;
            _TypeMap[typeof(UInt64)] = DbType.UInt64;
            _TypeMap[typeof(Single)] = DbType.Single;
            _TypeMap[typeof(Double)] = DbType.Double;
            _TypeMap[typeof(Decimal)] = DbType.Decimal;
            _TypeMap[typeof(Boolean)] = DbType.Boolean;
            _TypeMap[typeof(String)] = DbType.String;
            // A single char maps to a fixed-length string because DbType has no character member.
            _TypeMap[typeof(Char)] = DbType.StringFixedLength;
            _TypeMap[typeof(Guid)] = DbType.Guid;
            _TypeMap[typeof(DateTime)] = DbType.DateTime;
            _TypeMap[typeof(DateTimeOffset)] = DbType.DateTimeOffset;
            _TypeMap[typeof(TimeSpan)] = DbType.Time;
            _TypeMap[typeof(Byte[])] = DbType.Binary;
            _TypeMap[typeof(Byte?)] = DbType.Byte;
            _TypeMap[typeof(SByte?)] = DbType.SByte;
            _TypeMap[typeof(Int16?)] = DbType.Int16;
            _TypeMap[typeof(UInt16?)] = DbType.UInt16;
            _TypeMap[typeof(Int32?)] = DbType.Int32;
            _TypeMap[typeof(UInt32?)] = DbType.UInt32;
            _TypeMap[typeof(Int64?)] = DbType.Int64;
            _TypeMap[typeof(UInt64?)] = DbType.UInt64;
            _TypeMap[typeof(Single?)] = DbType.Single;
            _TypeMap[typeof(Double?)] = DbType.Double;
            _TypeMap[typeof(Decimal?)] = DbType.Decimal;
            _TypeMap[typeof(Boolean?)] = DbType.Boolean;
            _TypeMap[typeof(Char?)] = DbType.StringFixedLength;
            _TypeMap[typeof(Guid?)] = DbType.Guid;
            _TypeMap[typeof(DateTime?)] = DbType.DateTime;
            _TypeMap[typeof(DateTimeOffset?)] = DbType.DateTimeOffset;
            _TypeMap[typeof(TimeSpan?)] = DbType.Time;
            _TypeMap[typeof(Object)] = DbType.Object;
        }

        /// <summary>
        /// For example, a nullable enum whose underlying type is int becomes int after both steps
        /// and maps to DbType.Int32, while a TimeSpan maps to DbType.Time.
        /// </summary>
        public static DbType Convert(Type type)
        {
            DbType code;
            // GetUnderlyingType returns null for non-nullable types, which are left unchanged.
            Type underlyingType = Nullable.GetUnderlyingType(type);
            if (underlyingType != null) type = underlyingType;
            if (type.IsEnum) type = Enum.GetUnderlyingType(type);
            if (TypeMap.TryGetValue(type, out code)) return code;
            return DbType.Object;
        }
    }
}
