/*
 * Carries one log event: the ILoggable that sent it, a target object and a message object.
 */
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface ILoggableEvent
    {
        ILoggable Sender { get; }
        object Target { get; }
        object Message { get; }
    }
}
