/*
 * Declares an enumerable container of disposables that returns wrapped instances per type,
 * disposes a given wrapper and offers a bool-returning TryResolve.
 */
using System;
using System.Collections.Generic;

namespace Framework
{
    public interface ISingletonContainer : IEnumerable<IDisposable>
    {
        IDisposable<T> Instance<T>() where T : class, IDisposable;
        bool Dispose<T>(IDisposable<T> instance) where T : class, IDisposable;
        bool TryResolve<T>(bool shortLifeTime = false) where T : class, IDisposable;
    }
}
