/*
 * Declares Prism composite event types with their payloads, each paired with a subscription class
 * built on CompositeEventSubscription. The aggregator's GetEvent returns one shared instance per
 * event type, so a subscription built from the aggregator and a publish through the same
 * aggregator meet on that instance. The static RaiseEvent helpers resolve the aggregator from
 * ServiceLocator.Current on every call, so the locator must be set up before they run.
 */
using Framework.Application.Infrastructure;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Framework.Events
{
    /// <summary>
    /// The payload is an untyped object, so subscribers must cast it themselves.
    /// </summary>
    public class RefreshRequestEvent : CompositePresentationEvent<object>
    {
        public static void RaiseEvent(object payload)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<RefreshRequestEvent>().Publish(payload);
        }
    }

    public class RefreshRequestEventSubscription : CompositeEventSubscription<RefreshRequestEvent, object>
    {
        /// <summary>
        /// This constructor looks the event up on the given aggregator, and the second one takes an
        /// event instance directly and skips the lookup.
        /// </summary>
        public RefreshRequestEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public RefreshRequestEventSubscription(RefreshRequestEvent evt) : base(evt) { }
    }

    /// <summary>
    /// Property changed event.
    /// </summary>
    /// <typeparam name="T">Element's type.</typeparam>
    public class PropertyChangedEvent<T> : CompositePresentationEvent<Tuple<T, string>> where T : class
    {
        /// <summary>
        /// Each closed T is its own event type for GetEvent, so a publish for one element type
        /// reaches only subscribers of that same T; the payload pairs the element with a string.
        /// </summary>
        public static void RaiseEvent(Tuple<T, string> payload)
        {
            ServiceLocator.Current.GetInstance<IEventAggregator>().GetEvent<PropertyChangedEvent<T>>().Publish(payload);
        }
    }

    /// <summary>
    /// Property changed event subscription.
    /// </summary>
    /// <typeparam name="T">Element's type.</typeparam>
    public class PropertyChangedEventSubscription<T> : CompositeEventSubscription<PropertyChangedEvent<T>, Tuple<T, string>> where T : class
    {

        public PropertyChangedEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public PropertyChangedEventSubscription(PropertyChangedEvent<T> evt) : base(evt) { }
    }

    /// <summary>
    /// It carries a string payload and has no RaiseEvent helper, so it is published through the
    /// aggregator directly.
    /// </summary>
    public class ElementFocusEvent : CompositePresentationEvent<string>
    {
    }

    public class ElementFocusEventSubscription : CompositeEventSubscription<ElementFocusEvent, string>
    {
        public ElementFocusEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public ElementFocusEventSubscription(ElementFocusEvent evt) : base(evt) { }
    }

    /// <summary>
    /// Request an item.
    /// </summary>
    public class ItemRequestEventSubscription : CompositeEventSubscription<ItemRequestEvent, IItemRequest>
    {
        public ItemRequestEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public ItemRequestEventSubscription(ItemRequestEvent evt) : base(evt) { }
    }

    /// <summary>
    /// Request an item event.
    /// </summary>
    public class ItemRequestEvent : CompositePresentationEvent<IItemRequest>
    {
    }

    public class FileRequestEvent : CompositePresentationEvent<FileRequest>
    {
    }

    /// <summary>
    /// Although it derives from FileRequestEvent, GetEvent keys instances by exact type, so
    /// publishing this event does not reach FileRequestEventSubscription handlers, and each
    /// TFileObject gets a separate event.
    /// </summary>
    public class FileObjectEvent<TFileObject> : FileRequestEvent
        where TFileObject : IFileObject
    {
    }

    public class FileObjectEventSubscription<TFileObject> : CompositeEventSubscription<FileObjectEvent<TFileObject>, FileRequest>
        where TFileObject : IFileObject
    {
        public FileObjectEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public FileObjectEventSubscription(FileObjectEvent<TFileObject> evt) : base(evt) { }
    }

    /// <summary>
    /// The event is DataContextEvent&lt;TView&gt;, so only publishes for the same TView arrive,
    /// each with a view model payload.
    /// </summary>
    public class DataContextEventSubscription<TView> : CompositeEventSubscription<DataContextEvent<TView>, Framework.Presentation.IViewModel>
        where TView : Framework.Presentation.IView
    {
        public DataContextEventSubscription(IEventAggregator eventAggregator) : base (eventAggregator) { }
        public DataContextEventSubscription(DataContextEvent<TView> evt) : base(evt) { }
    }

    public class DataContextEvent<TView> : CompositePresentationEvent<Framework.Presentation.IViewModel> where TView : Framework.Presentation.IView { }

    /// <summary>
    /// The payload is a nullable bool, so handlers must allow for null as well as true and false.
    /// </summary>
    public class WindowClosingEvent : CompositePresentationEvent<bool?> { }

    public class WindowClosingEventSubscription : CompositeEventSubscription<WindowClosingEvent, bool?>
    {
        public WindowClosingEventSubscription(IEventAggregator eventAggregator) : base (eventAggregator) { }
        public WindowClosingEventSubscription(WindowClosingEvent evt) : base(evt) { }
    }    

    /// <summary>
    /// As with the other generic events, each TKey yields a separate event instance in the
    /// aggregator.
    /// </summary>
    public class ViewRequestEventSubscription<TKey> : CompositeEventSubscription<ViewRequestEvent<TKey>, IViewRequest<TKey>>
    {
        public ViewRequestEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public ViewRequestEventSubscription(ViewRequestEvent<TKey> evt) : base(evt) { }
    }

    public class ViewRequestEvent<TKey> : CompositePresentationEvent<IViewRequest<TKey>>
    {
    }
    
    public class FileRequestEventSubscription : CompositeEventSubscription<FileRequestEvent, FileRequest>
    {
        public FileRequestEventSubscription(IEventAggregator eventAggregator) : base(eventAggregator) { }
        public FileRequestEventSubscription(FileRequestEvent evt) : base(evt) { }
    }
}
