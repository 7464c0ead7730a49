/*
 * Concrete factory whose CreateImpl builds a Class for the type and fills in its properties
 * through ClassBuilder.
 */
using System;

namespace Framework.Reflection.Factory
{
    public sealed class ClassFactory : IClassFactory<ClassFactory>
    {
        public override IClass CreateImpl(Type entityType)
        {
            return ClassBuilder.Build(new Class(entityType));
        }
    }
}
