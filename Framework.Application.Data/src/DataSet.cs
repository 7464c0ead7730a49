/*
 * Holds item sets keyed by TKey and enumerates their values in dictionary order. The indexer
 * returns null for a missing key instead of throwing.
 */
using System.Collections.Generic;

namespace Framework.Application.Data
{
    public class DataSet<TKey> : IDataSet<TKey>
    {
        #region Declarations

        private readonly Dictionary<TKey, IItemSet> _Sets;

        protected Dictionary<TKey, IItemSet> Sets
        {
            get { return _Sets; }
        }

        #endregion
        #region Connectivity

        public DataSet()
        {
            _Sets = new Dictionary<TKey, IItemSet>();
        }

        #endregion
        #region Methods

        public IItemSet this[TKey key]
        {
            get
            {
                if (!Sets.ContainsKey(key))
                    return null;
                return Sets[key];
            }
            set
            {
                // The first assignment wins. Assigning again to an existing key is ignored and
                // keeps the stored set.
                if (!Sets.ContainsKey(key))
                    Sets.Add(key, value);
            }
        }

        public IEnumerator<IItemSet> GetEnumerator()
        {
            return Sets.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
