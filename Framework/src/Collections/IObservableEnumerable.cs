using System.Collections.Generic;
using System.Collections.Specialized;

namespace Framework.Collections
{
    /// <summary>
    /// A sequence that tells when it changes.
    /// </summary>
    public interface IObservableEnumerable<T> : IEnumerable<T>, INotifyCollectionChanged
    {
    }
}
