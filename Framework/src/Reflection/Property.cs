/*
 * Describes a property through Member<PropertyInfo> and builds its accessor from the declaring
 * type at construction. Readable and Writeable follow CanRead and CanWrite, which stay true even
 * when that accessor is non-public.
 */
using System.Reflection;

using Framework.Converters;
using Framework.Reflection.Accessors;

namespace Framework.Reflection
{
    public class Property : Member<PropertyInfo>
    {
        public override System.Type Type
        {
            get
            {
                if (Nullable)
                    return MemberInfo.PropertyType.GetGenericArguments()[0];
                else
                    return MemberInfo.PropertyType;
            }
        }

        public override bool Visible
        {
            // GetGetMethod(true) also finds a private getter. So a property with a private getter
            // is readable but not visible, and a write-only property is never visible.
            get { return Readable && MemberInfo.GetGetMethod(true).IsPublic; }
        }

        public override bool Readable
        {
            get { return MemberInfo.CanRead; }
        }

        public override bool Writeable
        {
            get { return MemberInfo.CanWrite; }
        }

        public override bool Nullable
        {
            get { return MemberInfo.PropertyType.IsNullable(); }
        }

        public Property(PropertyInfo propertyInfo) : base(propertyInfo, PropertyAccessorFactory.Create(propertyInfo.DeclaringType, propertyInfo))
        {}
    }
}
