/*
 * Turns log4net output into a .NET event. Each event that log4net hands to Append is wrapped in a
 * LoggingItem and raised through LogEvent to the current subscribers. Dispose drops all of those
 * subscribers.
 */
using System;
using log4net.Core;
using Framework;
using Framework.Application.Infrastructure;
using LogEventArgs = Framework.EventArgs<Inject.Modules.Infrastructure.Loggers.LoggingItem>;

namespace Inject.Modules.Infrastructure.Loggers
{
  public class ObservableAppender: log4net.Appender.AppenderSkeleton, IObservableLogger<LoggingItem>
  {
    public event EventHandler<LogEventArgs> LogEvent;

    protected virtual void OnLoggingEvent(LoggingItem item)
    {
      // With no subscribers, the LoggingItem is still created and then discarded.
      if (LogEvent != null)
        LogEvent(this, new LogEventArgs(item));
    }

    LoggingItem Create(LoggingEvent loggingEvent)
    {
      return new LoggingItem(loggingEvent);
    }

    protected override void Append(LoggingEvent loggingEvent)
    {
        OnLoggingEvent(Create(loggingEvent));
    }

    public virtual void Dispose()
    {
      LogEvent=null;
    }
  }
}
