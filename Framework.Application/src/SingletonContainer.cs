using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Framework
{
    /// <summary>
    /// Keeps one instance per type. An instance made on demand by Instance lives while references
    /// to it are held; one made by TryResolve replaces the former instance and, unless given a short
    /// lifetime, lives until replaced.
    /// </summary>
    public class SingletonContainer : ISingletonContainer
    {
        private sealed class Entry
        {
            public IDisposable Target;
            public bool ShortLifeTime;
            public int References;
        }

        private sealed class Reference<T> : IDisposable<T> where T : class, IDisposable
        {
            private readonly SingletonContainer _Container;
            private readonly T _Target;
            private readonly bool _ShortLifeTime;

            public T Target { get { return _Target; } }
            public bool ShortLifeTime { get { return _ShortLifeTime; } }

            public Reference(SingletonContainer container, T target, bool shortLifeTime)
            {
                _Container = container;
                _Target = target;
                _ShortLifeTime = shortLifeTime;
            }

            public void Dispose()
            {
                _Container.Dispose(this);
            }
        }

        private readonly Dictionary<Type, Entry> _Instances = new Dictionary<Type, Entry>();

        public IDisposable<T> Instance<T>() where T : class, IDisposable
        {
            lock (_Instances)
            {
                Entry entry;
                if (!_Instances.TryGetValue(typeof(T), out entry))
                    _Instances.Add(typeof(T), entry = new Entry { Target = Activator.CreateInstance<T>(), ShortLifeTime = true });
                entry.References++;
                return new Reference<T>(this, (T)entry.Target, entry.ShortLifeTime);
            }
        }

        public bool Dispose<T>(IDisposable<T> instance) where T : class, IDisposable
        {
            lock (_Instances)
            {
                Entry entry;
                if (instance == null || !_Instances.TryGetValue(typeof(T), out entry) || entry.Target != instance.Target || entry.References == 0)
                    return false;
                if (--entry.References == 0 && entry.ShortLifeTime)
                {
                    _Instances.Remove(typeof(T));
                    entry.Target.Dispose();
                }
                return true;
            }
        }

        public bool TryResolve<T>(bool shortLifeTime = false) where T : class, IDisposable
        {
            T target;
            try
            {
                target = Activator.CreateInstance<T>();
            }
            catch (Exception)
            {
                return false;
            }
            lock (_Instances)
            {
                Entry former;
                if (_Instances.TryGetValue(typeof(T), out former))
                    former.Target.Dispose();
                _Instances[typeof(T)] = new Entry { Target = target, ShortLifeTime = shortLifeTime };
            }
            return true;
        }

        public IEnumerator<IDisposable> GetEnumerator()
        {
            lock (_Instances)
                return _Instances.Values.Select(e => e.Target).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
