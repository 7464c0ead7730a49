
/*
 * Classifies an IValue by its DataType into groups such as string, integer, floating point,
 * numeric, date-time, time span and byte. Each predicate returns true only for the listed DataType
 * members and false for any other. Every method reads value.DataType, so a null value throws
 * rather than returning false.
 */
namespace Inject.Models.Modeler
{
    public static class ValueExtensions
    {
        public static bool IsString(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.String:
                    return true;
            }
            return false;
        
        }
        /// <summary>
        /// Covers the signed and unsigned long, integer and short types; Byte is not counted here.
        /// </summary>
        public static bool IsInteger(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.Long:
                case DataType.Integer:
                case DataType.Short:
                case DataType.UShort:
                case DataType.UInteger:
                case DataType.ULong:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Includes Decimal together with Float and Double.
        /// </summary>
        public static bool IsFloating(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.Decimal:
                case DataType.Float:
                case DataType.Double:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Narrower than IsFloating: Decimal is excluded, leaving only Float and Double.
        /// </summary>
        public static bool IsFloatingBinary(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.Float:
                case DataType.Double:
                    return true;
            }
            return false;

        }
        /// <summary>
        /// Accepts the same nine types as IsInteger and IsFloating together; Byte is not numeric
        /// here.
        /// </summary>
        public static bool IsNumeric(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.Long:
                case DataType.Integer:
                case DataType.Short:
                case DataType.Decimal:
                case DataType.Float:
                case DataType.Double:
                case DataType.UShort:
                case DataType.UInteger:
                case DataType.ULong:
                    return true;
            }
            return false;
        }
        public static bool IsDateTime(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.DateTime:
                    return true;
            }
            return false;
        }

        public static bool IsTimeSpan(this IValue value)
        {
            switch (value.DataType)
            {
                case DataType.TimeSpan:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True only for DataType.Byte.
        /// </summary>
        public static bool IsBinary(this IValue value)
        {
            return value.DataType == DataType.Byte;
        }
    }
}
