/*
 * Merges the DataReceived events of several data services into one observable stream and passes
 * the received items to a subclass in batches. The constructor subscribes at once. Items collect
 * in a buffer that is flushed when it reaches the size given at construction or when a null item
 * arrives. OnCompleted and Dispose both end the subscription, and the Completed flag makes sure
 * this happens only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Framework.Application.Data
{
    public abstract class DataServiceObserver : IDataServiceObserver<IItem>
    {
        #region Declarations

        private readonly IDisposable _Subscription;
        private readonly int _BufferSize;
        private readonly List<IItem> _Buffer;

        private IDisposable Subscription
        {
            get { return _Subscription; }
        }

        private IList<IItem> Buffer
        {
            get { return _Buffer; }
        }

        protected int BufferSize
        {
            get { return _BufferSize; }
        }

        protected bool Completed { get; private set; }

        #endregion
        #region Connectivity

        protected DataServiceObserver(IEnumerable<IDataService> services, int size)
        {
            _Subscription = AddServices(services);
            _Buffer = new List<IItem>(size);
            _BufferSize = size;
        }

        private IDisposable AddServices(IEnumerable<IDataService> services)
        {
            return
                services
                    .Select(s => Observable.FromEvent<IItem>(h => s.DataReceived += h, h => s.DataReceived -= h)).ToList()
                    .Merge().SubscribeSafe(this);
        }

        #endregion
        #region Observer Members

        public virtual void OnNext(IItem item)
        {
            if (item != null)
                Buffer.Add(item);

            // A null item is a flush signal. With size 3, receiving a, b and then null sends [a,
            // b] to the subclass, while receiving a third item c would send [a, b, c]. A null on
            // an empty buffer sends an empty list.
            if (item == null || Buffer.Count == BufferSize)
            {
                OnNext(Buffer);
                // The subclass gets this same list instance, which is cleared as soon as it
                // returns, so it must copy any items it wants to keep.
                Buffer.Clear();
            }
        }

        public virtual void OnError(Exception exception)
        {
            throw exception;
        }

        public virtual void OnCompleted()
        {
            // Because of this guard, Dispose after OnCompleted does nothing.
            if (!Completed && Subscription != null)
            {
                Completed = true;
                Subscription.Dispose();
            }
        }

        #endregion
        #region IDisposable Members

        public virtual void Dispose()
        {
            OnCompleted();
        }

        #endregion
        #region Delegators

        /// <summary>
        /// Receives each batch. OnNext(IItem) decides when a batch is sent.
        /// </summary>
        protected abstract void OnNext(IList<IItem> items);

        #endregion
    }
}
