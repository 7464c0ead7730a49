/*
 * Keeps items indexed by key in a concurrent identity map and tracks each item's change state.
 * Insert, Update and Delete change both the map and the item's State. They raise CollectionChanged
 * for adds, replacements and outright removals. Deleting a stored item usually only flags it
 * Deleted; an item still in the Added state is removed instead. Add merges incoming items under
 * aggregation and conflict rules. Remove drops matches whatever their state, and queries run
 * compiled predicates over the map's values. Cloning copies every item into a new set that holds
 * the copies.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using Framework.Properties;

namespace Framework.Application.Data
{
    public class ItemSet : ItemDescriptor, IItemSet
    {
        #region Declarations

        private readonly IdentityMap _IdentityMap;

        /// <summary>
        /// Count includes items flagged Deleted, because deletion usually leaves them in the map.
        /// </summary>
        public int Count
        {
            get { return IdentityMap.Count; }
        }

        internal IdentityMap IdentityMap
        {
            get { return _IdentityMap; }
        }

        #endregion
        #region Connectivity

        public ItemSet(Guid uid, Guid[] keys)
            : base(uid, keys)
        {
            _IdentityMap = new IdentityMap();
        }

        public ItemSet(ItemSet original)
            : base(original)
        {
            _IdentityMap = new IdentityMap();
            Fill(original);
        }

        /// <summary>
        /// Copies only the descriptor, so the new set starts empty.
        /// </summary>
        public ItemSet(ItemDescriptor original)
            : base(original)
        {
            _IdentityMap = new IdentityMap();
        }

        private void Fill(ItemSet source)
        {
            IItem clone;
            foreach (var item in source._IdentityMap)
            {
                clone = item.Value.Clone();
                // Each clone is pointed at the new set and stored under the same key it had in the
                // source.
                clone.Set = this;
                _IdentityMap[item.Key] = clone;
            }
        }

        #endregion
        #region Methods

        public void Clear()
        {
            IdentityMap.Clear();

            // Subscribers get one Reset event, not one Remove per item.
            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public IItem Create()
        {
            return new Item(this);
        }

        public bool Insert(IItem item)
        {
            // TryAdd fails on a duplicate key. In that case the method returns false and leaves
            // both the stored item and the passed item's State untouched.
            if (IdentityMap.TryAdd(item.Key, item))
            {
                item.Set = this;
                item.State = ItemState.Added;

                if (CollectionChanged != null)
                    CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
                return true;
            }

            return false;
        }

        public bool Update(IItem item)
        {
            IItem original;

            if (IdentityMap.TryGetValue(item.Key, out original))
            {
                // TryUpdate compares against the value just read. If another thread swapped the
                // stored item in between, the update fails and the method returns false. On
                // success the new item becomes Modified even if the one it replaced was Added, and
                // its Set is not changed.
                if (IdentityMap.TryUpdate(item.Key, item, original))
                {
                    item.State = ItemState.Modified;

                    if (CollectionChanged != null)
                        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, original));

                    return true;
                }
            }

            return false;
        }

        public bool Delete(IItem item)
        {
            IItem original;

            if (IdentityMap.TryGetValue(item.Key, out original))
            {
                // The branch is chosen by the passed item's State, not by the stored original's.
                if (item.State == ItemState.Added)
                {
                    // The out argument overwrites item with the removed value, and that value is
                    // what the Remove event reports.
                    if (!IdentityMap.TryRemove(item.Key, out item))
                        throw new InvalidOperationException(Resources.TryRemoveFailed);

                    if (CollectionChanged != null)
                        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));

                    return true;
                }
                else if (item.State != ItemState.Deleted)
                {
                    // An item already flagged Deleted falls through, so a second Delete returns
                    // false.
                    item.State = ItemState.Deleted;
                    return true;
                } 
            }

            return false;
        }

        /// <summary>
        /// Unlike Delete(IItem), this checks each matched item's own State. It returns true
        /// whenever anything matched, even if every match was already Deleted.
        /// </summary>
        public bool Delete(Expression<Func<IItem, bool>> where)
        {
            List<IItem> items = Select(where).ToList();
            if (items.Count == 0)
                return false;

            IItem output;
            foreach (var item in items)
                if (item.State == ItemState.Added)
                {
                    if (!IdentityMap.TryRemove(item.Key, out output))
                        throw new InvalidOperationException(Resources.TryRemoveFailed);

                    if (CollectionChanged != null)
                        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item));
                }
                else if (item.State != ItemState.Deleted)
                    item.State = ItemState.Deleted;

            return true;
        }

        /// <summary>
        /// Removes every match outright, whatever its State, and raises a single Remove event that
        /// carries the whole list.
        /// </summary>
        public bool Remove(Expression<Func<IItem, bool>> where)
        {
            List<IItem> items = Select(where).ToList();
            if (items.Count == 0)
                return false;

            IItem output;
            foreach (var item in items)
                if (!IdentityMap.TryRemove(item.Key, out output))
                    throw new InvalidOperationException(Resources.TryRemoveFailed);

            if (CollectionChanged != null)
                CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, items));

            return true;
        }

        public bool Single(IItem item)
        {
            // Only checks that the key is present. The stored item may be a different instance and
            // may be flagged Deleted.
            return IdentityMap.ContainsKey(item.Key);
        }

        public IItem Single(IKey key)
        {
            IItem output;
            if (IdentityMap.TryGetValue(key, out output))
                return output;
            return null;
        }

        public IItem Single(Expression<Func<IItem, bool>> where)
        {
            // SingleOrDefault returns null when nothing matches and throws when more than one item
            // matches. The predicate is compiled again on every call.
            return IdentityMap.Values.Where(where.Compile()).SingleOrDefault();
        }

        public IEnumerable<IItem> Select(Expression<Func<IItem, bool>> where)
        {
            // Values is read at call time, but the predicate only runs when the result is
            // enumerated.
            return IdentityMap.Values.Where(where.Compile());
        }

        /// <summary>
        /// Merges one incoming item. If the key is present, Exclusion flags the stored item Deleted,
        /// Exception throws and a Keep flag leaves it alone. Otherwise, if the items differ, the stored item is
        /// swapped for the result the conflict flags pick. If the key is absent, Exclusion skips
        /// the item, Intersection stores it Unchanged, Union stores it Added, and any other
        /// aggregation stores it Deleted.
        /// </summary>
        public void Add(IItem item, ContextAggregation aggregation, ContextConflict conflict)
        {
            IItem original;

            if (IdentityMap.TryGetValue(item.Key, out original))
            {
                if (aggregation == ContextAggregation.Exclusion)
                    original.State = ItemState.Deleted;
                else if (conflict == ContextConflict.Exception)
                    throw new InvalidOperationException(string.Format(Resources.ItemKeyConflict, item.Key));
                else if ((conflict & ContextConflict.Keep) != ContextConflict.Keep)
                    if (!original.Equals(item))
                    {
                        // Conflict is a flag set: Merge is tested by bit, but Replace only as the
                        // exact value, which stores the incoming item in this set.
                        if ((conflict & ContextConflict.Merge) == ContextConflict.Merge)
                            item = original.Merge(item, conflict);
                        else if (conflict == ContextConflict.Replace)
                            item.Set = this;

                        // TryUpdate fails if another thread swapped the stored item after it was
                        // read, and then nothing changes. A flag value with neither the Merge bit
                        // nor exactly Replace stores the incoming item without setting its Set. A
                        // stored result that is still Added stays Added. No CollectionChanged is
                        // raised for this replacement.
                        if (IdentityMap.TryUpdate(original.Key, item, original))
                            if (item.State != ItemState.Added)
                                item.State = ItemState.Modified;
                    }
            }
            else
            {
                if (aggregation != ContextAggregation.Exclusion)
                {
                    item.Set = this;

                    if (aggregation == ContextAggregation.Intersection)
                        item.State = ItemState.Unchanged;
                    else if (aggregation == ContextAggregation.Union)
                        item.State = ItemState.Added;
                    else
                        item.State = ItemState.Deleted;

                    // This uses indexer assignment, so a key another thread added since the lookup
                    // is overwritten instead of rejected.
                    IdentityMap[item.Key] = item;

                    if (CollectionChanged != null)
                        CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
                }
            }
        }

        public void Add(IEnumerable<IItem> items, ContextAggregation aggregation, ContextConflict conflict)
        {
            // Items are merged one at a time in order. If the input holds the same key twice, the
            // second copy meets the first as an already stored item under the conflict rules.
            foreach (var item in items)
                Add(item, aggregation, conflict);
        }

        #endregion
        #region IQueryable Members

        public Type ElementType
        {
            get { return AsQueryable().ElementType; }
        }

        public Expression Expression
        {
            get { return AsQueryable().Expression; }
        }

        public IQueryProvider Provider
        {
            get { return AsQueryable().Provider; }
        }

        /// <summary>
        /// Each IQueryable member builds a fresh LINQ-to-Objects query over the values as they are
        /// at that moment.
        /// </summary>
        private IQueryable<IItem> AsQueryable()
        {
            return IdentityMap.Values.AsQueryable();
        }

        #endregion
        #region IEnumerable Members

        public IEnumerator<IItem> GetEnumerator()
        {
            // Enumerates a snapshot of the values, so the set can change during a foreach without
            // breaking it.
            return IdentityMap.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
        #region INotifyCollectionChanged Members

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #endregion
        #region ICloneable Members

        public IItemSet Clone()
        {
            return new ItemSet(this);
        }

        #endregion
    }
}
