/*
 * Sets a view's DataContext to each view model published on a DataContextEventSubscription
 * channel. The constructor subscribes, and every published model passes through OnAssign. OnAssign
 * asks CanAssign whether the view may be used, then calls Assign, which sets DataContext under a
 * lock. Subclasses can override either step.
 */
using Framework.Events;
using Framework.Presentation;
using Microsoft.Practices.Prism.Events;

namespace Framework.Navigation
{
    /// <summary>
    /// Associates a view with the view-model that is being published by a specific subscription channel.
    /// </summary>
    public class DataContextObserver<TView> : ViewModel where TView : IView
    {
        private readonly DataContextEventSubscription<TView> _Subscription;

        private readonly TView _View;

        private DataContextEventSubscription<TView> Subscription
        {
            get { return _Subscription; }
        }

        private TView View
        {
            get { return _View; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataContextObserver{TView}"/> class.
        /// </summary>
        public DataContextObserver(IEventAggregator eventAggregator, TView view)
        {
            _Subscription = new DataContextEventSubscription<TView>(eventAggregator);

            _Subscription.Subscribe(f =>
            {
                OnAssign(f);
            });

            _View = view;
        }

        /// <summary>
        /// Returns false and leaves the view untouched when CanAssign rejects the view, which by
        /// default happens only when it is null.
        /// </summary>
        private bool OnAssign(IViewModel model)
        {
            if (CanAssign(View))
            {
                Assign(View, model);

                return true;
            }

            return false;
        }

        protected virtual bool CanAssign(TView view)
        {
            return (view != null);
        }

        protected virtual void Assign(TView view, IViewModel model)
        {
            if (view != null && model != null)
            {
                // The cast to object is required because the IView constraint does not make TView
                // a reference type, and lock only accepts one.
                lock ((object)view)
                {
                    view.DataContext = model;
                }
            }
        }
    }
}
