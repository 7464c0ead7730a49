// Stand-in for Prism's CompositePresentationEvent<T> (Microsoft.Practices.Prism.Events), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Subscribers are held strongly whatever keepSubscriberReferenceAlive says; they stay until
    /// unsubscribed.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private sealed class Subscription
        {
            public SubscriptionToken Token;
            public Action<TPayload> Action;
            public ThreadOption ThreadOption;
            public Predicate<TPayload> Filter;
            public SynchronizationContext Context;
        }

        private readonly List<Subscription> _Subscriptions = new List<Subscription>();

        /// <summary>
        /// UIThread actions are posted to the SynchronizationContext current at subscribe time, or
        /// run on the publishing thread when there is none.
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            var subscription = new Subscription
            {
                Token = new SubscriptionToken(),
                Action = action,
                ThreadOption = threadOption,
                Filter = filter,
                Context = threadOption == ThreadOption.UIThread ? SynchronizationContext.Current : null
            };

            lock (_Subscriptions)
                _Subscriptions.Add(subscription);

            return subscription.Token;
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (_Subscriptions)
                _Subscriptions.RemoveAll(s => s.Token == token);
        }

        public virtual void Publish(TPayload payload)
        {
            Subscription[] subscriptions;

            lock (_Subscriptions)
                subscriptions = _Subscriptions.ToArray();

            foreach (var s in subscriptions)
            {
                if (s.Filter != null && !s.Filter(payload))
                    continue;

                var action = s.Action;

                switch (s.ThreadOption)
                {
                    case ThreadOption.BackgroundThread:
                        ThreadPool.QueueUserWorkItem(_ => action(payload));
                        break;
                    case ThreadOption.UIThread:
                        if (s.Context != null)
                            s.Context.Post(_ => action(payload), null);
                        else
                            action(payload);
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }
    }
}
