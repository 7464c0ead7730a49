/*
 * Publishes entries of type T through LogEvent, whose arguments are EventArgs<T>, and can be
 * disposed.
 */
using System;

namespace Framework.Application.Infrastructure
{
    public interface IObservableLogger<T> : IDisposable
    {
        event EventHandler<EventArgs<T>> LogEvent;
    }
}
