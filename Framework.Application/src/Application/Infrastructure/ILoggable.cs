using System;
using CommonServiceLocator;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// Marks a sender of log entries; the extensions hand them to the registered ILoggingService.
    /// </summary>
    public interface ILoggable
    {
    }

    public static class LoggableExtensions
    {
        private static ILoggingService Service
        {
            // Nothing is logged until a service locator is set.
            get { return ServiceLocator.IsLocationProviderSet ? ServiceLocator.Current.GetInstance<ILoggingService>() : null; }
        }

        public static void Trace(this ILoggable sender, object target, string format, params object[] args)
        {
            var service = Service;
            if (service != null)
                service.Trace(sender, TraceLevel.Trace, target, format, args);
        }

        public static void Notice(this ILoggable sender, object target, string format, params object[] args)
        {
            var service = Service;
            if (service != null)
                service.Trace(sender, TraceLevel.Notice, target, format, args);
        }

        public static void Error(this ILoggable sender, Exception exception, object target, string format, params object[] args)
        {
            var service = Service;
            if (service != null)
                service.Error(sender, ErrorLevel.Error, exception, target, format, args);
        }

        public static void Fatal(this ILoggable sender, Exception exception, object target, string format, params object[] args)
        {
            var service = Service;
            if (service != null)
                service.Error(sender, ErrorLevel.Fatal, exception, target, format, args);
        }
    }
}
