/*
 * Classifies types for reflection code. It treats string as neither a class nor an enumerable,
 * though it is both, and returns false or null for a null type.
 */
using System;
using System.Collections;

namespace Framework.Reflection
{
    public static class TypeHelper
    {
        public static bool IsClass(Type type)
        {
            if ( type == null || type == typeof(string) )
                return false;

            return type.IsClass;
        }

        public static bool IsEnumerable(Type type)
        {
            if (type == null || type == typeof(string))
                return false;

            return typeof(IEnumerable).IsAssignableFrom(type);
        }

        public static Type GetElementType(Type type)
        {
            if (type == null || type == typeof(string))
                return null;

            if (type.IsArray)
                return type.GetElementType();

            if (IsEnumerable(type))
            {
                // Only the first generic argument is used: List<int> gives int, and
                // Dictionary<string, int> gives string.
                if (type.IsGenericType)
                    return type.GetGenericArguments()[0];
                else
                    return type.GetElementType();
            }
            else
                return null;
        }
    }
}
