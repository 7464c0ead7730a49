using System;
using System.Collections.Concurrent;
using System.Data.Common;

namespace Framework.Application.Data
{
    /// <summary>
    /// Holds the ADO.NET provider factories by invariant name; unknown ones come from
    /// DbProviderFactories.
    /// </summary>
    public sealed class DbProviderFactoryLocator
    {
        private static readonly DbProviderFactoryLocator _Instance = new DbProviderFactoryLocator();

        public static DbProviderFactoryLocator Instance
        {
            get { return _Instance; }
        }

        private readonly ConcurrentDictionary<string, DbProviderFactory> _Factories = new ConcurrentDictionary<string, DbProviderFactory>();

        private DbProviderFactoryLocator()
        {
        }

        public DbProviderFactory Resolve(string invariant)
        {
            return _Factories.GetOrAdd(invariant, DbProviderFactories.GetFactory);
        }

        /// <summary>
        /// Registers the factory that create gives when none is held yet for the invariant.
        /// </summary>
        public T ResolveOrRegister<T>(string invariant, Func<T> create) where T : DbProviderFactory
        {
            return (T)_Factories.GetOrAdd(invariant, i => create());
        }
    }
}
