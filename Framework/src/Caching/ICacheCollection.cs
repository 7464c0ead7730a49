/*
 * Declares a typed key-value cache contract with lookup, get-or-add, overwrite, removal and
 * clearing.
 */
namespace Framework.Caching
{
    public interface ICacheCollection<TKey, TValue>
    {        
        bool TryGetValue(TKey key, out TValue value);

        TValue GetOrAdd(TKey key, TValue value);

        void Put(TKey key, TValue value);

        bool Remove(TKey key);

        void Clear();
    }
}
