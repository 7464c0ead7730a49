using System;
using System.Reflection;

namespace Framework.Exceptions
{
    /// <summary>
    /// A reflection failure of the given kind on the given member.
    /// </summary>
    public class ReflectionException : Exception
    {
        public ReflectionError Error { get; }

        public MemberInfo MemberInfo { get; }

        public ReflectionException(ReflectionError error, MemberInfo memberInfo)
            : base(error + ": " + memberInfo?.Name)
        {
            Error = error;
            MemberInfo = memberInfo;
        }
    }
}
