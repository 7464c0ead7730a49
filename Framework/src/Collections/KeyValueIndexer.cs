using System.Collections.Generic;

namespace Framework.Collections
{
    /// <summary>
    /// Indexes the specified dictionary.
    /// </summary>
    /// <typeparam name="TKey">The type of the key.</typeparam>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public class KeyValueIndexer<TKey, TValue>
        : IKeyValueIndexer<TKey, TValue>
    {
        #region Dictionary

        /// <summary>
        /// Holds the caller's dictionary without copying it, so changes show up in both directions.
        /// </summary>
        private readonly IDictionary<TKey, TValue> _Dictionary;

        private IDictionary<TKey, TValue> Dictionary => _Dictionary;

        #endregion Dictionary

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyValueIndexer{TKey, TValue}"/> class.
        /// </summary>
        /// <param name="dictionary">The dictionary instance.</param>
        public KeyValueIndexer(IDictionary<TKey, TValue> dictionary)
        {
            _Dictionary = dictionary;
        }

        #endregion ctor

        #region this[TKey index]

        /// <summary>
        /// Gets or sets the value with the specified key.
        /// </summary>
        /// <value>The value.</value>
        public TValue this[TKey key]
        {
            get
            {
                // Reading a missing key throws KeyNotFoundException, while setting one adds it.
                return Dictionary[key];
            }
            set
            {
                Dictionary[key] = value;
            }
        }

        #endregion this[TKey index]
    }
}
