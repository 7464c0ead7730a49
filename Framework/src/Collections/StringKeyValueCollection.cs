/*
 * A list of string-keyed pairs whose indexer reads with a default(V) fallback and writes as
 * add-or-replace.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.Collections
{
  public class StringKeyValueCollection<V> : List<KeyValue<String, V>>, IKeyValueCollection<String, V>
  {
    #region Constructors

    public StringKeyValueCollection()
    {
    }
    public StringKeyValueCollection(string[] keys)
    {
      // Each key goes through the setter, so repeated keys in the array collapse into one entry.
      for (int i = 0; i < keys.Length; i++)
        this[keys[i]] = default(V);
    }
    public StringKeyValueCollection(StringKeyValueCollection<V> collection)
      : base(collection)
    {
    }


    #endregion
    #region Methods
    
    public bool ContainsKey(string key)
    {
      // True only for exactly one match; a key added twice through List.Add reports false.
      return (this.Count(v => v.Key == key) == 1);
    }

    #endregion
    #region Indexers

    public V this[String key]
    {
      get
      {
        KeyValue<String, V> kvp = this.Where(v => v.Key == key).SingleOrDefault();
        
        return ((null != kvp) ? kvp.Value : default(V));
      }
      set
      {
        // Throws if the key already occurs twice, which inherited list methods such as Add can
        // cause.
        KeyValue<String, V> kvp = this.Where(v => v.Key == key).SingleOrDefault();
        
        if (null == kvp)
          base.Add(new KeyValue<string, V>(key, value));
        else
          kvp.Value = value;
      }
    }

    #endregion
  }



}
