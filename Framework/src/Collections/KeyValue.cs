/*
 * A mutable key/value pair, marked serializable, whose typed Equals compares both the key and the
 * value.
 */
using System;
using System.Collections.Generic;

namespace Framework.Collections
{

  [Serializable]
  public class KeyValue<TKey, TValue> : IEquatable<KeyValue<TKey, TValue>>
  {
    #region Properties

    public TKey Key { get; set; }
    public TValue Value { get; set; }

    #endregion
    #region Constructors

    public KeyValue(TKey key, TValue value)
    {
      Key   = key;
      Value = value;
    }

    public KeyValue()
    {
    }

    #endregion
    #region Methods

    public bool Equals(KeyValue<TKey, TValue> other)
    {
      if ((Object)other == null)
        return false;

      // The default comparers accept nulls, so two pairs with null keys and equal values are
      // equal.
      return (EqualityComparer<TKey>.Default.Equals(this.Key, other.Key) && EqualityComparer<TValue>.Default.Equals(this.Value, other.Value));
    }



    #endregion
  }
}
