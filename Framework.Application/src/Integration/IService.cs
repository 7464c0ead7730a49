/*
 * Notifies subscribers through DataReceived, passing values of type T.
 */
using System;

namespace Framework.Integration
{
    public interface IService<T>
    {
        event Action<T> DataReceived;
    }
}
