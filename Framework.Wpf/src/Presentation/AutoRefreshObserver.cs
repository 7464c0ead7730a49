/*
 * Runs an action in answer to refresh request events that pass the given filter, either at once or
 * later on demand. The event aggregator comes from the service locator. An active observer runs
 * the action on each matching event; an inactive one only marks a refresh as pending, and Refresh
 * runs the action once and clears the mark.
 */
using Framework.Events;
using Framework.Presentation;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using System;

namespace Framework.Presentation
{
    public sealed class AutoRefreshObserver
    {
        private readonly RefreshRequestEventSubscription _Subscription;
        private readonly Action _Action;
        private readonly bool _Active;

        public AutoRefreshObserver(Action action, Predicate<object> filter, bool active)
        {
            _Subscription = new RefreshRequestEventSubscription(ServiceLocator.Current.GetInstance<IEventAggregator>());
            _Subscription.Subscribe(r => OnRefresh(r), filter);
            _Action = action;
            _Active = active;
        }

        private RefreshRequestEventSubscription Subscription
        {
            get { return _Subscription; }
        }

        private Action Action
        {
            get { return _Action; }
        }

        public bool AutoRefresh
        {
            get;
            private set;
        }

        private bool Active
        {
            get { return _Active; }
        }

        private void OnRefresh(object obj)
        {
            // Several events before Refresh collapse into one pending run; for an active observer
            // the flag is never set.
            if (AutoRefresh == false)
            {
                if (Active)
                    Action.Invoke();
                else
                    AutoRefresh = true;
            }
        }

        public void Refresh()
        {
            if (AutoRefresh)
            {
                Action.Invoke();
                AutoRefresh = false;
            }
        }
    }
}
