/*
 * Listens for item requests on the event aggregator and does copy and paste. A copy keeps the item
 * in a field and also puts it on the clipboard, and a paste answers by writing that field back
 * into the request.
 */
using System.Windows;
using Framework.Events;
using Microsoft.Practices.Prism.Events;
using Framework.Application.Infrastructure;

namespace Framework.Infrastructure
{
    public class ItemRequestObserver : IItemRequestObserver
    {
        private readonly ItemRequestEventSubscription _ItemRequest;
        private ItemRequestEventSubscription ItemRequest { get { return _ItemRequest; } }

        private object DataObject { get; set; }

        public ItemRequestObserver(IEventAggregator eventAggregator)
        {
            _ItemRequest = new ItemRequestEventSubscription(eventAggregator);
            ItemRequest.Subscribe(r => OnItemRequest(r));
        }

        /// <summary>
        /// Handles the item request event.
        /// </summary>
        /// <param name="request">The item request.</param>
        private void OnItemRequest(IItemRequest request)
        {
            var requestType = request.Type;
            // A paste reads the field, not the clipboard, so before any copy it yields null; any
            // other request value matches neither branch and is ignored.
            if (request.Request == ItemRequestType.Copy)
            {
                if (requestType == null)
                {
                    throw new System.InvalidOperationException();
                }
                // The type's full name becomes the clipboard data format; for example, a request
                // typed as System.String is stored under "System.String".
                string dataId = requestType.FullName;

                // Register the object locally.
                DataObject = request.Item;
                // Copy the item to the clipboard.
                Clipboard.SetDataObject(new System.Windows.DataObject(dataId, request.Item));
            }
            else if (request.Request == ItemRequestType.Paste)
            {
                // Get object from local store.
                request.Item = DataObject;
            }
        }
    }
}
