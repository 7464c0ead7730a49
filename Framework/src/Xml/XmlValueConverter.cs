/*
 * Converts a value to a given CLR type by parsing its string form with XmlConvert, so input must
 * use XML Schema lexical forms, which ignore the current culture.
 */
using Framework.Reflection;
using System;
using System.Xml;

namespace Framework.Xml
{
    public sealed class XmlValueConverter
    {
        public static object Convert(Type type, object value)
        {
            // Null goes to the type's GetDefault result; anything else is stringified first, so a
            // boxed 5 requested as long becomes "5" and then 5L.
            return value == null ? type.GetDefault() : ConvertString(type, value.ToString());
        }

        private static object ConvertString(Type type, string value)
        {
            // Types match exactly, so nullable and enum types fall through to GetDefault;
            // malformed text makes XmlConvert throw FormatException, and out-of-range numbers
            // throw OverflowException.
            if (type == typeof(string)) return value;
            if (type == typeof(byte)) return XmlConvert.ToByte(value);
            if (type == typeof(sbyte)) return XmlConvert.ToSByte(value);
            if (type == typeof(short)) return XmlConvert.ToInt16(value);
            if (type == typeof(ushort)) return XmlConvert.ToUInt16(value);
            if (type == typeof(int)) return XmlConvert.ToInt32(value);
            if (type == typeof(uint)) return XmlConvert.ToUInt32(value);
            if (type == typeof(long)) return XmlConvert.ToInt64(value);
            if (type == typeof(ulong)) return XmlConvert.ToUInt64(value);
            if (type == typeof(bool)) return XmlConvert.ToBoolean(value);
            if (type == typeof(char)) return XmlConvert.ToChar(value);
            if (type == typeof(float)) return XmlConvert.ToSingle(value);
            if (type == typeof(double)) return XmlConvert.ToDouble(value);
            if (type == typeof(decimal)) return XmlConvert.ToDecimal(value);
            if (type == typeof(Guid)) return XmlConvert.ToGuid(value);
            // RoundtripKind keeps the kind the text implies: a Z suffix gives Utc, an offset gives
            // Local, and none gives Unspecified.
            if (type == typeof(DateTime)) return XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
            if (type == typeof(DateTimeOffset)) return XmlConvert.ToDateTimeOffset(value);
            if (type == typeof(TimeSpan)) return XmlConvert.ToTimeSpan(value);

            return type.GetDefault();
        }
    }
}
