using System;

namespace Framework.Reflection
{
    public static class TypeExtensions
    {
        /// <summary>
        /// True for Nullable&lt;T&gt;.
        /// </summary>
        public static bool IsNullable(this Type type)
        {
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
        }

        /// <summary>
        /// The T of Nullable&lt;T&gt;, else the type itself.
        /// </summary>
        public static Type GetNonNullableType(this Type type)
        {
            return type.IsNullable() ? type.GetGenericArguments()[0] : type;
        }

        /// <summary>
        /// The default value of the type: null for reference and nullable types.
        /// </summary>
        public static object GetDefault(this Type type)
        {
            return type.IsValueType && !type.IsNullable() ? Activator.CreateInstance(type) : null;
        }

        /// <summary>
        /// True for the signed and unsigned integral types of 8 to 64 bits.
        /// </summary>
        public static bool IsInteger(this Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for float, double and decimal.
        /// </summary>
        public static bool IsFloating(this Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for the integral and floating types.
        /// </summary>
        public static bool IsNumeric(this Type type)
        {
            return type.IsInteger() || type.IsFloating();
        }

        public static bool IsDateTime(this Type type)
        {
            return type == typeof(DateTime);
        }

        /// <summary>
        /// True when the value can be stored in a variable of the type as it is (null only where
        /// the type takes null).
        /// </summary>
        public static bool CanAssign(this Type type, object value)
        {
            return value == null ? !type.IsValueType || type.IsNullable() : type.IsInstanceOfType(value);
        }
    }
}
