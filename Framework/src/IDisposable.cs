/*
 * Wraps a disposable class instance as Target, is itself disposable, and carries a ShortLifeTime
 * flag.
 */
using System;

namespace Framework
{
    public interface IDisposable<T> : IDisposable where T : class, IDisposable
    {
        T Target { get; }
        bool ShortLifeTime { get; }
    }
}
