/*
 * Declares a string-keyed cache contract whose generic methods let each entry hold a value of any
 * type.
 */
namespace Framework.Caching
{
    public interface ICacheAdapter
    {
        bool TryGetValue<TValue>(string key, out TValue value);

        TValue GetOrAdd<TValue>(string key, TValue value);

        void Put<TValue>(string key, TValue value);

        bool Remove(string key);

        void Clear();
    }
}
