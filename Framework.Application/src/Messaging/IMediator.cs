/*
 * Registers typed handlers under a key and broadcasts a typed message to a key, returning a bool.
 */
using System;

namespace Framework.Messaging
{
    public interface IMediator
    {
        void Register<T>(object key, Action<T> handler);
        bool Broadcast<T>(object key, T message);
    }
}
