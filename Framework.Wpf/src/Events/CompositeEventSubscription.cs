/*
 * Wraps one Prism composite event so a caller can subscribe a handler and later end the
 * subscription by disposing the wrapper. The event comes either from an event aggregator's
 * GetEvent or straight from the caller. Every Subscribe overload funnels into the four-argument
 * form, which stores the returned token, and CanSubscribe is true only while no token is held.
 */
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using System;

namespace Framework.Events
{
    public partial class CompositeEventSubscription<TEvent, TPayload> : IDisposable where TEvent : CompositePresentationEvent<TPayload>, new()
    {
        /// <summary>
        /// The event to subscribe/unsubscribe.
        /// </summary>
        private readonly TEvent _Event;
        private TEvent Event { get { return _Event; } }

        /// <summary>
        /// The subscription token.
        /// </summary>
        private SubscriptionToken Token { get; set; }

        /// <summary>
        /// Check if a subscription is already done.
        /// </summary>
        public bool CanSubscribe { get { return Token == null; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventAggregator">The event to subscribe/unsubcribe.</param>
        public CompositeEventSubscription(IEventAggregator eventAggregator) : this(eventAggregator.GetEvent<TEvent>()) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="evt">The event to subscribe/unsubcribe.</param>
        public CompositeEventSubscription(TEvent evt)
        {
            _Event = evt;
        }

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            // When the event is null, nothing is subscribed and Token stays null, so CanSubscribe
            // remains true.
            if (Event != null)
            {
                // The new token replaces any token kept from an earlier call.
                Token = Event.Subscribe(action, threadOption, keepSubscriberReferenceAlive, filter);
            }
        }

        public virtual void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            // default(ThreadOption) is the enum's zero value and is used by every overload that
            // takes no thread option.
            Subscribe(action, default(ThreadOption), keepSubscriberReferenceAlive, null);
        }

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            // Overloads without keepSubscriberReferenceAlive pass false, so Prism keeps only a
            // weak reference to the handler's target.
            Subscribe(action, threadOption, false, null);
        }

        public void Subscribe(Action<TPayload> action, Predicate<TPayload> filter)
        {
            Subscribe(action, default(ThreadOption), false, filter);
        }

        public void Subscribe(Action<TPayload> action)
        {
            Subscribe(action, default(ThreadOption), false, null);
        }
        

        /// <summary>
        /// Disposable content.
        /// </summary>
        public virtual void Dispose()
        {
            // Disposing hands off to Unsubscribe, so a using block or the owner's disposal bounds
            // the subscription's lifetime.
            Unsubscribe();
        }
    }
}
