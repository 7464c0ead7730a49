/*
 * Describes a field through Member<FieldInfo> and creates its accessor with FieldAccessorFactory
 * at construction. Readable is false only for static fields. Writeable is false for readonly
 * fields, and Visible follows the field's public flag.
 */
using System.Reflection;

using Framework.Converters;
using Framework.Reflection.Accessors;

namespace Framework.Reflection
{
    public class Field : Member<FieldInfo>
    {
        public override System.Type Type
        {
            get
            {
                // When Nullable is true for a field declared Nullable<int>, this reports int
                // instead of the wrapper type.
                if (Nullable)
                    return MemberInfo.FieldType.GetGenericArguments()[0];
                else
                    return MemberInfo.FieldType;
            }
        }

        public override bool Visible
        {
            get { return MemberInfo.IsPublic; }
        }

        public override bool Readable
        {
            get { return !MemberInfo.IsStatic; }
        }

        public override bool Writeable
        {
            get { return !MemberInfo.IsInitOnly; }
        }

        public override bool Nullable
        {
            get { return MemberInfo.FieldType.IsNullable(); }
        }

        public Field(FieldInfo fieldInfo) : base(fieldInfo, FieldAccessorFactory.Create(fieldInfo.DeclaringType, fieldInfo))
        {}
    }
}
