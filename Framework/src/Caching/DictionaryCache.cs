using System.Collections.Generic;

namespace Framework.Caching
{
	/// <summary>
	/// Defines a dictionary cache.
	/// </summary>
	/// <typeparam name="TKey">The type of the key.</typeparam>
	/// <typeparam name="TValue">The type of the value.</typeparam>
	public class DictionaryCache<TKey, TValue> : ICacheCollection<TKey, TValue>
	{
		#region _Cache

		/// <summary>
		/// Defines the cache used by the DictionaryCache class.
		/// </summary>
		private readonly Dictionary<TKey, System.WeakReference> _Cache = new Dictionary<TKey, System.WeakReference>();

		/// <summary>
		/// Gets the cache used by the DictionaryCache class.
		/// </summary>
		private Dictionary<TKey, System.WeakReference> Cache
		{
			get
			{
				return _Cache;
			}
		}

		#endregion _Cache

		/// <summary>
		/// Every access to Cache goes through this lock because Dictionary is not thread safe.
		/// </summary>
		private readonly object SyncRoot = new object();

		#region TryGetValue

		/// <summary>
		/// Tries to get a value from the cache.
		/// </summary>
		/// <param name="key">The key of the entry being retrieved.</param>
		/// <param name="value">An object that specifies the value being retrieved.</param>
		/// <returns>True if the cache contains the key, False otherwise.</returns>
		public bool TryGetValue(TKey key, out TValue value)
		{
			lock (SyncRoot)
			{
				System.WeakReference reference;
				if (Cache.TryGetValue(key, out reference) && reference.IsAlive)
				{
					value = (TValue)reference.Target;
					return true;
				}
			}
			value = default(TValue);
			return false;
		}

		#endregion TryGetValue

		#region GetOrAdd

		/// <summary>
		/// Gets or adds a value to the cache.
		/// </summary>
		/// <param name="key">The key of the entry being retrieved.</param>
		/// <param name="value">An object that specifies the value being retrieved.</param>
		/// <returns>The value in the cache, or the value entered.</returns>
		public TValue GetOrAdd(TKey key, TValue value)
		{
			lock (SyncRoot)
			{
				System.WeakReference reference;
				// A dead entry for the key is replaced by the assignment below.
				if (Cache.TryGetValue(key, out reference) && reference.IsAlive)
				{
					return (TValue)reference.Target;
				}

				// The cache holds the value weakly, so the caller must keep its own reference or
				// the entry can vanish.
				Cache[key] = new System.WeakReference(value, false);
			}
			return value;
		}

		#endregion GetOrAdd

		#region Put

		/// <summary>
		/// Puts a value into the cache.
		/// </summary>
		/// <param name="key">The key of the entry being put.</param>
		/// <param name="value">An object that specifies the value being put.</param>
		public void Put(TKey key, TValue value)
		{
			lock (SyncRoot)
			{
				System.WeakReference reference;
				// A collected entry counts as present here, and its WeakReference is pointed at
				// the new value again.
				if (!Cache.TryGetValue(key, out reference))
				{
					Cache.Add(key, new System.WeakReference(value, false));
				}
				else
				{
					Cache[key].Target = value;
				}
			}
		}

		#endregion Put

		#region Remove

		/// <summary>
		/// Removes a key value pair from the cache.
		/// </summary>
		/// <param name="key">The key of the entry to remove.</param>
		/// <returns>True if the cache contained the key, False otherwise.</returns>
		public bool Remove(TKey key)
		{
			lock (SyncRoot)
			{
				return Cache.Remove(key);
			}
		}

		#endregion Remove

		#region Clear

		/// <summary>
		/// Removes all the cached items from the cache.
		/// </summary>
		public void Clear()
		{
			lock (SyncRoot)
			{
				Cache.Clear();
			}
		}

		#endregion Clear
	}
}
