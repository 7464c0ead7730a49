/*
 * Base for self-typed factories. Each closed TFactory keeps one static instance, created when the
 * type initializes. The static Create forwards to that instance's CreateImpl, so
 * ClassFactory.Create(type) runs ClassFactory.CreateImpl.
 */
using System;

namespace Framework.Reflection.Factory
{
    public abstract class IClassFactory<TFactory>
        where TFactory : IClassFactory<TFactory>, new()
    {
        private static TFactory _Factory = new TFactory();
        private static TFactory Factory { get { return _Factory; } }

        public abstract IClass CreateImpl(Type entityType);

        public static IClass Create(Type entityType)
        {
            TFactory factory = Factory;
            return factory.CreateImpl(entityType);
        }
    }
}
