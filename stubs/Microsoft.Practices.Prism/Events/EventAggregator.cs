// Stand-in for Prism's event aggregator (Microsoft.Practices.Prism.Events), written from this project's callers.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Hands out one instance of each event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _Events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_Events)
            {
                EventBase existing;

                if (!_Events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    _Events.Add(typeof(TEventType), existing);
                }

                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
    }

    public class SubscriptionToken
    {
    }

    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }
}
