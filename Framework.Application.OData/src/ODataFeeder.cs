/*
 * Reads an OData feed from a URI and pushes each finished entry into a shared BlockingCollection,
 * acting as the producer for a consumer on another thread. Server paging is followed by reading
 * each next-page link in turn. Adding is marked complete when reading ends, so the consumer's loop
 * can finish.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using Microsoft.Data.OData;

namespace Framework.Application.OData
{
    public sealed class ODataFeeder
    {
        private readonly BlockingCollection<ODataEntry> _Queue;

        private BlockingCollection<ODataEntry> Queue
        {
            get { return _Queue; }
        }

        public ODataFeeder(BlockingCollection<ODataEntry> queue)
        {
            _Queue = queue;
        }

        /// <summary>
        /// Reading stops quietly at the next entry once the token is cancelled.
        /// </summary>
        public void Read(Uri requestUri, CancellationToken cancellation)
        {
            try
            {
                ReadPage(requestUri, cancellation);
            }
            finally
            {
                // Runs whether reading ends normally, by cancellation or by an exception, so a
                // consumer blocked on the queue is released. The check skips completing a queue
                // already completed elsewhere, which would throw.
                if(!Queue.IsAddingCompleted)
                {
                    Queue.CompleteAdding();
                }
            }
        }

        private void ReadPage(Uri requestUri, CancellationToken cancellation)
        {
            var odataResponse = new ClientHttpResponseMessage(requestUri);
            
            using (var odataReader = new ODataMessageReader(odataResponse))
            {
                Microsoft.Data.OData.ODataReader oDataFeedReader = odataReader.CreateODataFeedReader();

                // Cancellation is checked only between reader steps, so an HTTP request already in
                // progress is not interrupted.
                while (!cancellation.IsCancellationRequested && oDataFeedReader.Read())
                {
                    switch (oDataFeedReader.State)
                    {
                        case ODataReaderState.EntryEnd:

                            Queue.Add(oDataFeedReader.Item as ODataEntry);

                            break;

                        case ODataReaderState.FeedEnd:

                            ODataFeed oDataFeed = oDataFeedReader.Item as ODataFeed;

                            if (oDataFeed != null && oDataFeed.NextPageLink != null)
                            {
                                // Each next page is read recursively while the current page's
                                // reader is still open, so every further page adds a stack level
                                // and an open response.
                                this.ReadPage(oDataFeed.NextPageLink, cancellation);
                            }

                            break;
                    }
                }
            }
        }
    }
}
