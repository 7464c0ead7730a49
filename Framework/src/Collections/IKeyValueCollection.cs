using System.Collections.Generic;

namespace Framework.Collections
{
    /// <summary>
    /// A list of key/value pairs that reads a value by its key.
    /// </summary>
    public interface IKeyValueCollection<K, V> : IList<KeyValue<K, V>>
    {
        V this[K key] { get; }
    }
}
