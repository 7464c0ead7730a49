/*
 * Passes the application's trace, error and debug calls to log4net, mapping each call's own level
 * enum onto a log4net level. The sender, target and text go in a LoggableEvent used as the message
 * object. The constructor configures log4net and finds an appender that also exposes logged items,
 * which Logger hands out so callers can watch entries. Each write first checks that its level is
 * enabled, and a level with no matching branch writes nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using Framework.Application.Infrastructure;
using log4net;
using log4net.Config;
using log4net.Core;
using log4net.Util;

namespace Inject.Modules.Infrastructure.Loggers
{
    public class Log4NetService : ILoggingService<LoggingItem>
    {
        private readonly log4net.ILog _Log;
        private readonly IObservableLogger<LoggingItem> _Appender;
        private log4net.ILog Log { get { return _Log; } }

        public IObservableLogger<LoggingItem> Logger { get { return _Appender; } }

        /// <summary>
        /// XmlConfigurator.Configure must run before the appender lookup, otherwise the repository
        /// has no appenders yet and Logger stays null.
        /// </summary>
        public Log4NetService()
        {
            XmlConfigurator.Configure();

            _Log = LogManager.GetLogger(GetType());

            // SingleOrDefault gives null when no configured appender implements IObservableLogger
            // and throws when more than one does.
            _Appender = Log.Logger.Repository.GetAppenders().OfType<IObservableLogger<LoggingItem>>().SingleOrDefault();
        }

        public void Trace(ILoggable sender, TraceLevel level, object target, string format, params object[] args)
        {
            // SystemStringFormat keeps format and args and formats them with the invariant culture
            // only when rendered, so a disabled level costs just the wrapper objects.
            var evt = new LoggableEvent(sender, target, new SystemStringFormat(CultureInfo.InvariantCulture, format, args));

            if (level == TraceLevel.Trace && Log.IsInfoEnabled)
            {
                // Passing GetType() as the boundary type lets log4net skip this class's frames
                // when it records the caller's location.
                Log.Logger.Log(GetType(), Level.Trace, evt, null);
            }
            else if (level == TraceLevel.Info && Log.IsInfoEnabled)
            {
                Log.Logger.Log(GetType(), Level.Info, evt, null);
            }
            else if (level == TraceLevel.Warning && Log.IsWarnEnabled)
            {
                Log.Logger.Log(GetType(), Level.Warn, evt, null);
            }
            else if (level == TraceLevel.Notice && Log.Logger.IsEnabledFor(Level.Notice))
            {
                Log.Logger.Log(GetType(), Level.Notice, evt, null);
            }
        }

        public void Error(ILoggable sender, ErrorLevel level, Exception exception, object target, string format, params object[] args)
        {
            var evt = new LoggableEvent(sender, target, new SystemStringFormat(CultureInfo.InvariantCulture, format, args));

            // Errors are written at log4net's Error level; Critical is checked
            // directly because ILog has no Critical flag.
            if (level == ErrorLevel.Error && Log.IsErrorEnabled)
            {
                Log.Logger.Log(GetType(), Level.Error, evt, exception);
            }
            else if (level == ErrorLevel.Fatal && Log.IsFatalEnabled)
            {
                Log.Logger.Log(GetType(), Level.Fatal, evt, exception);
            }
            else if (level == ErrorLevel.Critical && Log.Logger.IsEnabledFor(Level.Critical))
            {
                Log.Logger.Log(GetType(), Level.Critical, evt, exception);
            }
        }

        public void Debug(ILoggable sender, object target, string format, params object[] args)
        {
            var evt = new LoggableEvent(sender, target, new SystemStringFormat(CultureInfo.InvariantCulture, format, args));

            if (Log.IsDebugEnabled)
            {
                Log.Logger.Log(GetType(), Level.Debug, evt, null);
            }
        }
    }
}
