using System;
using System.Collections;
using System.Windows;

namespace Framework.Caching
{
    /// <summary>
    /// This class provides application level cache based on the <see cref="Application"/> Properties.
    /// </summary>
    public class ApplicationCache : ICacheAdapter
    {
        /// <summary>
        /// The <see cref="Application"/> Properties.
        /// </summary>
        private readonly IDictionary _Properties;
        private IDictionary Properties { get { return _Properties; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public ApplicationCache()
        {
            // Binds to the running Application's Properties, so Application.Current must exist at
            // construction and every instance shares one store.
            _Properties = System.Windows.Application.Current.Properties;
        }

        #region ICacheAdapter

        /// <summary>
        /// The cast throws if the stored value is not a TValue, including a null stored under a
        /// value-type TValue.
        /// </summary>
        public bool TryGetValue<TValue>(string key, out TValue value)
        {
            if (Properties.Contains(key))
            {
                value = (TValue)Properties[key];
                return true;
            }
            value = default(TValue);
            return false;
        }

        public TValue GetOrAdd<TValue>(string key, TValue value)
        {
            if (Properties.Contains(key))
            {
                return (TValue)Properties[key];
            }
            else
            {
                Properties.Add(key, value);
                return value;
            }
        }

        public void Put<TValue>(string key, TValue value)
        {
            // The indexer adds the entry, or replaces it when the key is already present.
            Properties[key] = value;
        }


        public bool Remove(string key)
        {
            // Removing an absent key is a no-op.
            Properties.Remove(key);
            return true;
        }

        public void Clear()
        {
            Properties.Clear();
        }


        #endregion
    }
}
