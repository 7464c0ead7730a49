/*
 * Resolves the data type behind a Type, field or property, unwrapping a type that IsNullable
 * accepts to its first generic argument. On top of that it offers a generic-definition match and a
 * first-generic-argument lookup.
 */
using System;
using System.Reflection;

namespace Framework.Reflection
{
    public static class MemberInfoHelper
    {
        public static bool IsFromType(MemberInfo mi, Type filter)
        {
            Type memberType = GetMemberType(mi);

            if (memberType != null)
            {
                if (memberType.IsGenericType)
                    memberType = memberType.GetGenericTypeDefinition();

                // Generic types compare by definition, so a List<string> member matches
                // typeof(List<>). Besides an exact match, only the direct base type is checked,
                // one level deep.
                return (memberType == filter || memberType.BaseType == filter);
            }

            return false;
        }

        public static Type GetMemberType(MemberInfo mi)
        {
            if (mi is Type)
                return mi as Type;

            // Methods, events and other member kinds give null.
            Type type =
                (mi is Type) ? mi as Type :
                (mi is FieldInfo) ? (mi as FieldInfo).FieldType :
                (mi is PropertyInfo) ? (mi as PropertyInfo).PropertyType :
                null;

            if (type != null && type.IsNullable())
                return type.GetGenericArguments()[0];
            else
                return type;
        }

        public static Type GetGenericArgument(MemberInfo mi)
        {
            Type type = GetMemberType(mi);

            // Returns the first argument only, so Dictionary<string, int> yields string.
            if (type != null && type.IsGenericType)
                return type.GetGenericArguments()[0];

            return null;
        }
    }
}
