/*
 * Adds a new empty pair to the given collection and returns it, so the caller fills Key and Value
 * in place.
 */
using System.Collections.Generic;

namespace Framework.Collections
{
  public sealed class KeyValueFactory
  {
    #region Methods

    public static KeyValue<TKey, TValue> Create<TKey, TValue>(ICollection<KeyValue<TKey, TValue>> collection)
    {
      KeyValue<TKey, TValue> value = new KeyValue<TKey, TValue>();
      
      collection.Add(value);
      
      return value;
    }

    #endregion
  }
}
