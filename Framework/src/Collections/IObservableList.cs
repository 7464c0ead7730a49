using System.Collections.Generic;
using System.Collections.Specialized;

namespace Framework.Collections
{
    /// <summary>
    /// A list that tells when it changes.
    /// </summary>
    public interface IObservableList<T> : IList<T>, IObservableEnumerable<T>
    {
    }
}
