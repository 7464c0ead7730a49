/*
 * Wraps a public member, found by name, as a Field or Property. It returns null when the name
 * matches no public member, or several (such as overloads), or one member that is neither a field
 * nor a property.
 */
using System;
using System.Reflection;

namespace Framework.Reflection.Factory
{
    public sealed class MemberFactory
    {
        public static IMember Create(Type declaringType, string memberName)
        {
            MemberInfo[] members = declaringType.GetMember(memberName);
            if ( members != null && members.Length == 1)
            {
                MemberInfo member = members[0];

                if (member is FieldInfo)
                    return new Field(member as FieldInfo);
                else if (member is PropertyInfo)
                    return new Property(member as PropertyInfo);
            }

            return null;
        }
    }
}
