/*
 * Keeps one IClass per entity Type in a container that is created on construction. A missing entry
 * is built through the factory on first request. ClassCacheLocator exposes a single process-wide
 * cache.
 */
using System;

using Framework.Caching;
using Framework.Reflection.Factory;

using CommonServiceLocator;

namespace Framework.Reflection.Caching
{
    /// <summary>
    /// TContainer must be creatable with new(), which is why the concrete ClassHashCacheContainer
    /// exists.
    /// </summary>
    public class ClassCache<TContainer, TFactory> : IClassCache
        where TContainer : ICacheCollection<Type, IClass>, new()
        where TFactory : IClassFactory<TFactory>, new()
    {
        private readonly TContainer _Cache;
        private TContainer Cache { get { return _Cache; } }

        #region IClassCache Members

        public bool TryGet(Type entityType, out IClass entity)
        {
            return Cache.TryGetValue(entityType, out entity);
        }

        public IClass Add(Type entityType)
        {
            IClass entity = IClassFactory<TFactory>.Create(entityType);
            // Put stores the entry under the type, so calling Add directly on a cached type
            // replaces its entry with a newly built one.
            Cache.Put(entityType, entity);
            return entity;
        }

        /// <summary>
        /// Between TryGet and Add nothing locks the cache, so two callers may each build an entry
        /// for the same type.
        /// </summary>
        public IClass GetOrAdd(Type entityType)
        {
            IClass entity;
            if (!TryGet(entityType, out entity))
                entity = Add(entityType);
            return entity;
        }

        #endregion

        public ClassCache()
        {
            _Cache = new TContainer();
        }
    }

    public class ClassHashCacheContainer : DictionaryCache<Type, IClass>
    { }

    public static class ClassCacheLocator
    {
        private static readonly IClassCache _Current;
        public static IClassCache Current { get { return _Current; } }

        /// <summary>
        /// Runs once, on first use of the class. Any failure to resolve IClassCache from the
        /// service locator is swallowed.
        /// </summary>
        static ClassCacheLocator()
        {
            try
            {
                _Current = ServiceLocator.Current.GetInstance<IClassCache>();
            }
            catch
            {}
            finally
            {
                // When no registered cache is found, the default dictionary-backed cache with
                // ClassFactory is used, so Current is set once the constructor has run.
                if ( _Current == null )
                    _Current = new ClassCache<ClassHashCacheContainer, Factory.ClassFactory>();
            }
        }
    }
}
