/*
 * Chooses, from a property's data type, a function that decodes a byte array into a value of that
 * type.
 */
#region

using System;
using Inject.Models;
using Inject.Models.Modeler;

#endregion

namespace Inject.Runtime
{
    public class BitConverterFactory
	{
	    public static Func<byte[], object> Create(Property property)
	    {
	        // Multi-byte reads start at offset 0 and follow the machine's byte order, so on a
	        // little-endian machine an Integer read from bytes 1, 0, 0, 0 decodes to 1.
	        // BitConverter throws if too few bytes are given.
	        switch (property.DataType)
	        {
                case DataType.Binary:
	                // Binary data is returned as the same array that was passed in.
	                return (d) => d;
                case DataType.Integer:
                    return (d) => BitConverter.ToInt32(d, 0);
                case DataType.Long:
                    return (d) => BitConverter.ToInt64(d, 0);
                case DataType.Short:
                    return (d) => BitConverter.ToInt16(d, 0);
                case DataType.UInteger:
                    return (d) => BitConverter.ToUInt32(d, 0);
                case DataType.ULong:
                    return (d) => BitConverter.ToUInt64(d, 0);
                case DataType.UShort:
                    return (d) => BitConverter.ToUInt16(d, 0);
                case DataType.Byte:
                    return (d) => d[0];
                case DataType.SByte:
                    // The byte is read as two's complement, so bytes above 127 become negative.
                    return (d) => unchecked((sbyte)d[0]);
                case DataType.Double:
                    return (d) => BitConverter.ToDouble(d, 0);
                case DataType.Float:
                    return (d) => BitConverter.ToSingle(d, 0);
                default:
	                // Any other type becomes BitConverter's hyphen-separated hex text, so bytes
	                // 0x1A and 0x2B give "1A-2B".
	                return (d) => BitConverter.ToString(d, 0);
	        }
	    }
	}
}
