using System.Collections.Concurrent;

namespace Framework.Caching
{
	/// <summary>
	/// Weak-reference cache backed by a ConcurrentDictionary. Entries whose target has been
	/// collected stay in the dictionary until they are removed.
	/// </summary>
	public class ConcurrentDictionaryCache<TKey, TValue> : ICacheCollection<TKey, TValue>
	{
		#region _Cache

		/// <summary>
		/// Defines the cache used by the ConcurrentDictionaryCache class.
		/// </summary>
		private readonly ConcurrentDictionary<TKey, System.WeakReference> _Cache = new ConcurrentDictionary<TKey, System.WeakReference>();

		/// <summary>
		/// Gets the cache used by the ConcurrentDictionaryCache class.
		/// </summary>
		private ConcurrentDictionary<TKey, System.WeakReference> Cache
		{
			get
			{
				return _Cache;
			}
		}

		#endregion _Cache

		#region TryGetValue

		/// <summary>
		/// Tries to get a value from the cache.
		/// </summary>
		/// <param name="key">The key of the entry being retrieved.</param>
		/// <param name="value">An object that specifies the value being retrieved.</param>
		/// <returns>True if the cache contains the key, False otherwise.</returns>
		public bool TryGetValue(TKey key, out TValue value)
		{
			System.WeakReference reference;
			// IsAlive is checked before Target is read, so the target can still be collected
			// between the two calls, leaving a null value behind a true result.
			if (Cache.TryGetValue(key, out reference) && reference.IsAlive)
			{
				value = (TValue)reference.Target;
				return true;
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
			// When the key already exists but its target has been collected, the entry is
			// replaced with the supplied value.
			while (true)
			{
				System.WeakReference reference = Cache.GetOrAdd(key, new System.WeakReference(value, false));
				object target = reference.Target;
				if (target != null)
				{
					return (TValue)target;
				}
				if (Cache.TryUpdate(key, new System.WeakReference(value, false), reference))
				{
					return value;
				}
			}
		}

		#endregion GetOrAdd

		#region Put

		/// <summary>
		/// Puts a value into the collection.
		/// </summary>
		/// <param name="key">The key of the entry being put.</param>
		/// <param name="value">An object that specifies the value being put.</param>
		public void Put(TKey key, TValue value)
		{
			// The entry is added or updated in a single atomic call. An existing entry is reused,
			// including one whose target was already collected.
			Cache.AddOrUpdate(key, new System.WeakReference(value, false), (k, existing) => { existing.Target = value; return existing; });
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
			System.WeakReference temp;
			return Cache.TryRemove(key, out temp);
		}

		#endregion Remove

		#region Clear

		/// <summary>
		/// Removes all the cached items from the collection.
		/// </summary>
		public void Clear()
		{
			Cache.Clear();
		}

		#endregion Clear

	}
}
