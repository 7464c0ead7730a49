/*
 * Observes log entries delivered as lists, with a verbose switch, a Clear operation and disposal.
 */
using System;
using System.Collections.Generic;

namespace Framework.Application.Infrastructure
{
    public interface ILoggingObserver<T> : IObserver<IList<T>>, IDisposable
    {
        bool Verbose { get; set; }

        void Clear();
    }
}
