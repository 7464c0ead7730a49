using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Threading;
using Microsoft.Data.OData;

namespace Framework.Application.OData
{
    /// <summary>
    /// Enumerates feed entries while they are downloaded. A background task fills the queue and the
    /// enumerator drains it.
    /// </summary>
    public sealed class ODataReader : IEnumerable<ODataEntry>, IDisposable
    {
        private readonly Uri _Uri;
        private readonly CancellationTokenSource _Cancellation;
        
        private Uri Uri
        {
            get { return _Uri; }
        }

        private CancellationTokenSource Cancellation
        {
            get { return _Cancellation; }
        }

        public ODataReader(Uri uri, CancellationTokenSource cancellation)
        {
            _Uri = uri;
            _Cancellation = cancellation;
        }

        public IEnumerator<ODataEntry> GetEnumerator()
        {
            // The feed is fetched again each time the enumerator is obtained, and every
            // enumeration fills a queue of its own.
            var queue = new BlockingCollection<ODataEntry>();
            var stop = CancellationTokenSource.CreateLinkedTokenSource(Cancellation.Token);
            var task = new TaskFactory(Cancellation.Token).StartNew(() =>
            {
                new ODataFeeder(queue).Read(Uri, stop.Token); }
            );

            using (stop)
            using (queue)
            using (task)
            {
                try
                {
                    // Cancelling the token stops the wait for further items with
                    // OperationCanceledException.
                    foreach(var item in queue.GetConsumingEnumerable(Cancellation.Token))
                    {
                        yield return item;
                    }
                }
                finally
                {
                    // The finally block stops the producer at its next entry, then waits for it,
                    // so any producer exception comes out here as an AggregateException.
                    stop.Cancel();
                    task.Wait();
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            // Nothing to release: each enumeration disposes its own queue, and the cancellation
            // source belongs to the caller.
        }
    }
}
