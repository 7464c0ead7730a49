using System;

namespace Inject.Models.Modeler
{
    public static class DataTypeConverter
    {
        public static Type Convert(DataType type)
        {
            // Types with no case here, such as Unknown, map to object.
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
                case DataType.UnsignedInteger:
                    return typeof(uint);
                case DataType.Long:
                    return typeof(long);
                case DataType.UnsignedLong:
                    return typeof(ulong);
                case DataType.Short:
                    return typeof(short);
                case DataType.UnsignedShort:
                    return typeof(ushort);
                case DataType.Boolean:
                    return typeof(bool);
                case DataType.Byte:
                    return typeof(byte);
                case DataType.SignedByte:
                    return typeof(sbyte);
                case DataType.DateTime:
                    return typeof(DateTime);
                case DataType.Duration:
                    return typeof(TimeSpan);
                case DataType.Guid:
                    return typeof(Guid);
                // OleObject is raw binary data and maps to byte[].
                case DataType.OleObject:
                    return typeof(byte[]);
            }
            return typeof(object);
        }

        /// <summary>
        /// Inverse of the first Convert; types with no entry, such as nullable ones, give Unknown.
        /// </summary>
        public static DataType Convert(Type type)
        {
            // Only an exact type match counts; derived types fall through to Unknown.
            if (type == typeof(string)) return DataType.String;
            if (type == typeof(decimal)) return DataType.Decimal;
            if (type == typeof(double)) return DataType.Double;
            if (type == typeof(float)) return DataType.Float;
            if (type == typeof(int)) return DataType.Integer;
            if (type == typeof(long)) return DataType.Long;
            if (type == typeof(short)) return DataType.Short;
            if (type == typeof(uint)) return DataType.UnsignedInteger;
            if (type == typeof(ulong)) return DataType.UnsignedLong;
            if (type == typeof(ushort)) return DataType.UnsignedShort;
            if (type == typeof(bool)) return DataType.Boolean;
            if (type == typeof(byte)) return DataType.Byte;
            if (type == typeof(sbyte)) return DataType.SignedByte;
            if (type == typeof(DateTime)) return DataType.DateTime;
            if (type == typeof(TimeSpan)) return DataType.Duration;
            if (type == typeof(Guid)) return DataType.Guid;
            if (type == typeof(byte[])) return DataType.OleObject;
            return DataType.Unknown;
        }

        /// <summary>
        /// Throws if value is null.
        /// </summary>
        public static Type Convert(IValue value)
        {
            return Convert(value.DataType);
        }
    }
}
