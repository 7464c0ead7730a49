/*
 * Declares three logging entry points that each take the sending ILoggable, a target object and a
 * format string with params arguments: Debug carries no level, Trace adds a TraceLevel, and Error
 * adds an ErrorLevel and an Exception.
 */
using System;
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface ILoggingService
    {
        void Debug(ILoggable sender, object target, string format, params object[] args);
        void Trace(ILoggable sender, TraceLevel level, object target, string format, params object[] args);
        void Error(ILoggable sender, ErrorLevel level, Exception exception, object target, string format, params object[] args);
    }
}
