/*
 * Declares a read-write indexer mapping a key to a value.
 */
namespace Framework.Collections
{
    public interface IKeyValueIndexer<TKey, TValue>
    {
        TValue this[TKey key] { get; set; }
    }
}
