/*
 * Subscribes at construction to view request events from the event aggregator and routes each one
 * to a key-to-view map that a subclass supplies through ViewMap. Show requests navigate the keyed
 * view with the request's view model, while Close requests remove the keyed view. AddToMap and
 * RemoveFromMap register or drop views directly, and AddToMap can show a view as soon as the map
 * accepts it. Completion and error notifications are ignored.
 */
using Framework.Application.Infrastructure;
using Framework.Events;
using Microsoft.Practices.Prism.Events;
using System;

namespace Framework.Navigation
{
    public abstract class ViewRequestObserver<TKey> : IViewRequestObserver<TKey>
    {
        private readonly ViewRequestEventSubscription<TKey> _ViewRequest;

        protected ViewRequestObserver(IEventAggregator eventAggregator)
        {
            _ViewRequest = new ViewRequestEventSubscription<TKey>(eventAggregator);
            // The lambda reads ViewMap on each event, so the map a subclass creates after this
            // base constructor returns is the one that requests reach.
            _ViewRequest.Subscribe(r => this.OnNext(r));
        }

        protected abstract IRegionViewMap<TKey> ViewMap
        {
            get;
        }

        private ViewRequestEventSubscription<TKey> ViewRequest
        {
            get { return _ViewRequest; }
        }

        public bool AddToMap(TKey key, IRegionView item, bool show)
        {
            if (ViewMap.AddToMap(key, item))
            {
                if (show)
                    ViewMap.RequestView(key);
                return true;
            }
            return false;
        }

        public bool RemoveFromMap(TKey key)
        {
            return ViewMap.RemoveFromMap(key);
        }

        /// <summary>
        /// A Close request with a null key clears every view in the map; any other request type is
        /// ignored.
        /// </summary>
        public void OnNext(IViewRequest<TKey> request)
        {
            switch (request.Request)
            {
                case ViewRequestType.Show:
                    ViewMap.RequestView(request.Key, request.ViewModel);
                    break;
                case ViewRequestType.Close:
                    if (request.Key == null)
                        ViewMap.RemoveAllViews();
                    else
                        ViewMap.RemoveView(request.Key);
                    break;
            }
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }
    }
}
