/*
 * Exposes an ILoggable through a single read-only property.
 */
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface ILoggableAdapter
    {
        ILoggable Loggable { get; }
    }
}
