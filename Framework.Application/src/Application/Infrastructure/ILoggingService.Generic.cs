/*
 * Extends ILoggingService with an observable logger that publishes entries of type T.
 */
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface ILoggingService<T> : ILoggingService
    {
        IObservableLogger<T> Logger { get; }
    }
}
