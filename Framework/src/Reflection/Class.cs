/*
 * Wraps a Type, uses its full name as Name and holds a member set that starts empty until
 * ClassBuilder fills it.
 */
using System;

namespace Framework.Reflection
{
    public class Class : IClass
    {
        private readonly Type _Type;
        private readonly IMemberSet<IMember> _Properties;

        public Type Type { get { return _Type; } }
        public string Name { get { return Type.FullName; } }
        public IMemberSet<IMember> Properties { get { return _Properties; } }


        public Class(Type type)
        {
            _Type = type;
            _Properties = new MemberSet<IMember>();
        }
    }
}
