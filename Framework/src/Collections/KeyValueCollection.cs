/*
 * A list of key/value pairs with a read-only lookup by key.
 */
using System.Collections.Generic;
using System.Linq;


namespace Framework.Collections
{
  public class KeyValueCollection<K, V> : List<KeyValue<K, V>>, IKeyValueCollection<K, V>
  {
    #region Constructors
    
    public KeyValueCollection()
    {
    }

    public KeyValueCollection(KeyValueCollection<K, V> collection)
      : base(collection)
    {
    }

    #endregion
    #region Indexers

    public V this[K key]
    {
      get
      {
        if (null != key)
        {
          // A linear scan that skips null keys; SingleOrDefault throws if two entries share the
          // key.
          KeyValue<K, V> kvp = this.Where(v => ((null != v.Key) && (v.Key.Equals(key)))).SingleOrDefault();
          if (null != kvp)
            return kvp.Value;
        }

        // A null key or no match returns default(V).
        return default(V);
      }
    }


    #endregion
  }
}
