/*
 * Wraps one log4net LoggingEvent as an ILoggingItem for display. Level, time and exception are
 * read straight from the event, and the text comes from the LoggableEvent that Log4NetService puts
 * in as its message object.
 */
using System;
using Framework.Application.Infrastructure;
using log4net.Core;

namespace Inject.Modules.Infrastructure.Loggers
{
    public class LoggingItem : ILoggingItem
    {
        private readonly LoggingEvent _Event;
        private readonly ILoggableEvent _Loggable;

        public int Level { get { return Event.Level.Value; } }
        public string Icon { get { return GetIcon(Event.Level); } }

        public string Message { get { return Loggable.Message.ToString(); } }

        public DateTime Timestamp { get { return Event.TimeStamp; } }

        public Exception Exception { get { return Event.ExceptionObject; } }


        private LoggingEvent Event { get { return _Event; } }

        public ILoggableEvent Loggable { get { return _Loggable;} }

        public LoggingItem(LoggingEvent evt)
        {
            _Event = evt;
            // The as-cast leaves Loggable null when the message object is not an ILoggableEvent,
            // and Message then has no event to read its text from.
            _Loggable = evt.MessageObject as ILoggableEvent;
        }

        /// <summary>
        /// Only Trace, Info, Warn and Notice have their own icon; every other level, for example
        /// Debug, Error, Fatal or Critical, falls through to the error icon.
        /// </summary>
        private string GetIcon(log4net.Core.Level level)
        {
            if (level == log4net.Core.Level.Trace)
                return "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-trace_16x16.png";
            if (level == log4net.Core.Level.Info)
                return "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-info_16x16.png";
            if (level == log4net.Core.Level.Warn)
                return "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-warn_16x16.png";
            if (level == log4net.Core.Level.Notice)
                return "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-notice_16x16.png";
            return "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/log-error_16x16.png";
        }
    }
}
