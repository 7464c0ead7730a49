using System;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;

namespace Framework.Collections
{
  /// <summary>
  /// Rx wrappers around INotifyCollectionChanged.
  /// </summary>
  public static class ObservableCollectionExtensions
  {
    public static IObservable<System.Reactive.EventPattern<NotifyCollectionChangedEventArgs>> ObserveCollectionChanged(this INotifyCollectionChanged collection)
    {
      // Adapts the handler delegate to NotifyCollectionChangedEventHandler. The event is attached
      // on subscribe and detached on dispose.
      return System.Reactive.Linq.Observable.FromEventPattern<NotifyCollectionChangedEventHandler, NotifyCollectionChangedEventArgs>(handler => ((sender, e) => handler(sender, e)), handler => collection.CollectionChanged += handler, handler => collection.CollectionChanged -= handler);
    }
    
    public static IObservable<T> GetObservableAddedValues<T>(this INotifyCollectionChanged collection)
    {
      // Only Add actions pass, and each added item is emitted separately. Items that are not T
      // throw InvalidCastException inside the sequence.
      return collection.ObserveCollectionChanged().Where(evnt => (evnt.EventArgs.Action == NotifyCollectionChangedAction.Add)).SelectMany(evnt => evnt.EventArgs.NewItems.Cast<T>());
    }
    
    
    
    
    /// <summary>
    /// Subscribes to an observable sequence, but only listens while the subject is not yet
    /// garbage collected. When the subject is garbage collected, the subscription disposes
    /// itself.
    /// </summary>
    /// <typeparam name="T">The type of the observable.</typeparam>
    /// <typeparam name="TTarget">The tape of the subject to subscribe to events.</typeparam>
    /// <param name="observable">The observable collection to subscribe to.</param>
    /// <param name="target">The subject to set the parameter on.</param>
    /// <param name="onNext">The handler to invoke.</param>
    /// <returns>
    /// An IDisposable object that can be used to dispose of this subscription.
    /// </returns>
    public static IDisposable Subscribe<T, TTarget>(this IObservable<T> observable, TTarget target, Action<TTarget, T> onNext) where TTarget : class
    {
      WeakReference reference = new WeakReference(target);
      // A closure or instance method would keep target alive through the delegate and defeat the
      // weak reference.
      if (onNext.Target != null)
        throw new ArgumentException("onNext must refer to a static method, or else the subscription will still hold a strong reference to target");

      IDisposable subscription = null;
      // subscription is assigned before the lambda can use it only when the source emits
      // asynchronously. A synchronous emission during Subscribe would see null.
      subscription = observable.Subscribe(item => {
        var currentTarget = reference.Target as TTarget;
        if (currentTarget != null)
          onNext(currentTarget, item);
        else
          subscription.Dispose(); // Clean ourselves up once the target subject is garbage collected.
      });
      return subscription;
    }
  }
}
