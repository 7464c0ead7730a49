/*
 * Describes a copy or paste request: the item's Type, the item itself (which can be replaced) and
 * the request kind.
 */
using System;
using System.ComponentModel.Composition;

namespace Framework.Application.Infrastructure
{
    public interface IItemRequest
    {
        Type Type { get; }
        object Item { get; set; }
        ItemRequestType Request { get; }
    }
}
