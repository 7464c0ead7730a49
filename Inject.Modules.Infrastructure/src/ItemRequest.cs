using System;

namespace Framework.Application.Infrastructure
{
    /// <summary>
    /// A copy request hands an item of the given type to the store; a paste request (the default)
    /// gets the stored item back in Item.
    /// </summary>
    public class ItemRequest : IItemRequest
    {
        public Type Type { get; private set; }
        public object Item { get; set; }
        public ItemRequestType Request { get; private set; }

        public ItemRequest()
            : this(null, null, ItemRequestType.Paste)
        {
        }

        public ItemRequest(Type type, object item, ItemRequestType request)
        {
            Type = type;
            Item = item;
            Request = request;
        }
    }
}
