/*
 * Serves as the abstract base for a reflected member, pairing its MemberInfo with an IAccessor
 * that does the actual reads and writes. Name and attributes come from the MemberInfo. Subclasses
 * supply the member's type and its visibility, readability, writability and nullability flags.
 * GetValue and SetValue check these flags before delegating to the accessor and throw a
 * ReflectionException with InvalidMemberOperation when the operation is not allowed. The
 * MemberInfo and accessor are fixed at construction.
 */
using System;
using System.Reflection;

using Framework.Exceptions;
using Framework.Reflection.Accessors;

namespace Framework.Reflection
{
    public abstract class Member<TMemberInfo> : IMember
        where TMemberInfo : MemberInfo
    {
        private readonly TMemberInfo _MemberInfo;
        private readonly IAccessor _Accessor;

        protected TMemberInfo MemberInfo { get { return _MemberInfo; } }
        protected IAccessor Accessor { get { return _Accessor; } }

        #region IMember Members

        public string Name
        {
            get
            {
                TMemberInfo memberInfo = MemberInfo;
                return memberInfo.Name;
            }
        }

        public Attribute[] Attributes
        {
            get
            {
                TMemberInfo memberInfo = MemberInfo;
                // Inherited attributes are included, and each call builds a new array, converted
                // from the object[] that reflection returns.
                return Array.ConvertAll(memberInfo.GetCustomAttributes(true), a => (Attribute)a);
            }
        }
        #endregion

        public abstract Type Type { get; }
        public abstract bool Visible { get; }
        public abstract bool Readable { get; }
        public abstract bool Writeable { get; }
        public abstract bool Nullable { get; }

        protected Member(TMemberInfo memberInfo, IAccessor accessor)
        {
            _MemberInfo = memberInfo;
            _Accessor = accessor;
        }

        public object GetValue(object instance)
        {
            // Readable is checked on each call, so a write-only member throws instead of reaching
            // the accessor.
            if (Readable)
                return Accessor.GetValue(instance);
            else
                throw new ReflectionException(ReflectionError.InvalidMemberOperation, MemberInfo);
        }

        public void SetValue(object instance, object value)
        {
            // Writeable gates the accessor the same way, so a read-only member rejects the
            // assignment with a ReflectionException.
            if (Writeable)
                Accessor.SetValue(instance, value);
            else
                throw new ReflectionException(ReflectionError.InvalidMemberOperation, MemberInfo);
        }
    }
}
