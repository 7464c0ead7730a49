using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// Collects the entries raised by a logging service's logger into Events, keeping those that
    /// Accept lets through.
    /// </summary>
    public abstract class LoggingObserver<T> : ILoggingObserver<T>
    {
        private readonly IObservableLogger<T> _Logger;
        private readonly ObservableCollection<T> _Events = new ObservableCollection<T>();

        public ObservableCollection<T> Events { get { return _Events; } }

        public bool Verbose { get; set; }

        /// <summary>
        /// A service without an observable logger gives an observer that receives nothing.
        /// </summary>
        protected LoggingObserver(ILoggingService<T> service)
        {
            _Logger = service.Logger;
            if (_Logger != null)
                _Logger.LogEvent += OnLogEvent;
        }

        private void OnLogEvent(object sender, EventArgs<T> e)
        {
            OnNext(new List<T> { e.Value });
        }

        protected abstract bool Accept(T item);

        public virtual void OnNext(IList<T> items)
        {
            foreach (var item in items)
            {
                if (Accept(item))
                    Events.Add(item);
            }
        }

        public virtual void OnError(Exception error)
        {
        }

        public virtual void OnCompleted()
        {
        }

        public void Clear()
        {
            Events.Clear();
        }

        public virtual void Dispose()
        {
            if (_Logger != null)
                _Logger.LogEvent -= OnLogEvent;
        }
    }
}
