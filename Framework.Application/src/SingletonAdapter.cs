using System;

namespace Framework
{
    /// <summary>
    /// Holds one reference to a shared instance of T and gives it back when disposed.
    /// </summary>
    public abstract class SingletonAdapter<T> : IDisposable where T : class, IDisposable
    {
        private readonly ISingletonContainer _Locator;
        private IDisposable<T> _Reference;

        protected T Context
        {
            get { return _Reference.Target; }
        }

        protected SingletonAdapter(ISingletonContainer locator)
            : this(locator, locator.Instance<T>())
        {
        }

        protected SingletonAdapter(ISingletonContainer locator, IDisposable<T> reference)
        {
            _Locator = locator;
            _Reference = reference;
        }

        public virtual void Dispose()
        {
            if (_Reference == null)
                return;
            if (_Locator != null)
                _Locator.Dispose(_Reference);
            else
                _Reference.Dispose();
            _Reference = null;
        }
    }
}
