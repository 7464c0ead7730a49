/*
 * Maps between the DataType enum and CLR types in both directions, and lets an IValue resolve its
 * CLR type through its DataType. Unmatched input falls back to object or DataType.Object, so an
 * unmapped type such as int? goes to Object and then back to typeof(object) rather than to itself.
 */
using System;

namespace Inject.Models.Modeler
{
    public static class DataTypeConverter
    {
        /// <summary>
        /// Each of the 17 cases has a matching check in the Type overload, so for example
        /// DataType.UInteger gives typeof(uint), which converts back to DataType.UInteger; a new
        /// DataType needs an entry in both methods to keep that round trip.
        /// </summary>
        public static Type Convert(DataType type)
        {
            // Types with no case here, such as Object, map to object.
            switch (type)
            {
                case DataType.String:
                    return typeof (string);
                case DataType.Decimal:
                    return typeof (decimal);
                case DataType.Double:
                    return typeof(double);
                case DataType.Float:
                    return typeof(float);
                case DataType.Integer:
                    return typeof(int);
                case DataType.UInteger:
                    return typeof(uint);
                case DataType.Long:
                    return typeof(long);
                case DataType.ULong:
                    return typeof(ulong);
                case DataType.Short:
                    return typeof(short);
                case DataType.UShort:
                    return typeof(ushort);
                case DataType.Boolean:
                    return typeof(bool);
                case DataType.Byte:
                    return typeof(byte);
                case DataType.SByte:
                    return typeof(sbyte);
                case DataType.DateTime:
                    return typeof(DateTime);
                case DataType.TimeSpan:
                    return typeof(TimeSpan);
                case DataType.Guid:
                    return typeof(Guid);
                // Binary is raw binary data and maps to byte[].
                case DataType.Binary:
                    return typeof(byte[]);
            }
            return typeof(object);
        }

        /// <summary>
        /// Inverse of the first Convert; types with no entry, such as nullable ones, give Object.
        /// </summary>
        public static DataType Convert(Type type)
        {
            // Only an exact type match counts; derived types fall through to Object.
            if (type == typeof(string)) return DataType.String;
            if (type == typeof(decimal)) return DataType.Decimal;
            if (type == typeof(double)) return DataType.Double;
            if (type == typeof(float)) return DataType.Float;
            if (type == typeof(int)) return DataType.Integer;
            if (type == typeof(long)) return DataType.Long;
            if (type == typeof(short)) return DataType.Short;
            if (type == typeof(uint)) return DataType.UInteger;
            if (type == typeof(ulong)) return DataType.ULong;
            if (type == typeof(ushort)) return DataType.UShort;
            if (type == typeof(bool)) return DataType.Boolean;
            if (type == typeof(byte)) return DataType.Byte;
            if (type == typeof(sbyte)) return DataType.SByte;
            if (type == typeof(DateTime)) return DataType.DateTime;
            if (type == typeof(TimeSpan)) return DataType.TimeSpan;
            if (type == typeof(Guid)) return DataType.Guid;
            // byte[] is compared as an exact array type, so other arrays such as int[] give
            // Object.
            if (type == typeof(byte[])) return DataType.Binary;
            // A null type matches none of the comparisons and also lands here.
            return DataType.Object;
        }

        /// <summary>
        /// Throws if value is null.
        /// </summary>
        public static Type Convert(this IValue value)
        {
            // Only the DataType is consulted, so a value whose DataType is Object, or any value
            // with no case above, yields typeof(object).
            return Convert(value.DataType);
        }
    }
}
