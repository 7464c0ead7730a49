/*
 * Holds one logged entry: an integer level, an icon string, message text, a timestamp and an
 * exception.
 */
using System;
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface ILoggingItem
    {
        int Level { get; }
        string Icon { get; }
        string Message { get; }
        DateTime Timestamp { get; }
        Exception Exception { get; }
    }
}
