/*
 * Thin generic wrappers over MemberInfo attribute lookup, with the inherit flag passed straight
 * through to reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Framework.Reflection
{
    public static class AttributeHelper
    {
        public static bool IsDefined<T>(MemberInfo mi, bool inherit)
            where T : Attribute
        {
            return mi.IsDefined(typeof(T), inherit);
        }

        public static T Find<T>(MemberInfo member, bool inherit)
            where T : Attribute
        {
            object[] attrs = member.GetCustomAttributes(typeof(T), inherit);
            // Returns the first matching attribute, or null when the member carries none.
            return attrs.Length > 0 ? attrs[0] as T : null;
        }

        public static IEnumerable<T> FindAll<T>(MemberInfo member, bool inherit)
            where T : Attribute
        {
            return member.GetCustomAttributes(typeof(T), inherit) as IEnumerable<T>;
        }
    }
}
