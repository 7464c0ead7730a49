namespace Framework.Application.Data
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Linq.Expressions;
    using Framework.Collections;

    /// <summary>
    /// Represents  data set with a particular strucutre.
    /// </summary>
    public interface IItemSet : IItemDescriptor, IQueryable<IItem>, ICloneable<IItemSet>, INotifyCollectionChanged
    {
        /// <summary>
        /// Gets the number of items in the set.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Clears the item set.
        /// </summary>
        void Clear();

        /// <summary>
        /// Creates a new item with this set's structure.
        /// </summary>
        IItem Create();

        /// <summary>
        /// The Boolean results report whether the operation took effect.
        /// </summary>
        bool Insert(IItem item);
        bool Update(IItem item);
        bool Delete(IItem item);
        bool Delete(Expression<Func<IItem, bool>> where);
        /// <summary>
        /// Unlike Delete, which marks items for deletion, this removes them from the set.
        /// </summary>
        bool Remove(Expression<Func<IItem, bool>> where);

        /// <summary>
        /// Determines whether the item is present.
        /// </summary>
        bool Single(IItem item);

        /// <summary>
        /// Gets by key.
        /// </summary>
        IItem Single(IKey key);

        /// <summary>
        /// Returns the one item that matches the condition.
        /// </summary>
        IItem Single(Expression<Func<IItem, bool>> where);

        /// <summary>
        /// Returns every item that matches the condition.
        /// </summary>
        IEnumerable<IItem> Select(Expression<Func<IItem, bool>> where);

        /// <summary>
        /// Merges this item set with the input's one.
        /// </summary>
        void Add(IItem item, ContextAggregation aggregation, ContextConflict conflict);

        /// <summary>
        /// Merges this item set with the input's one.
        /// </summary>
        void Add(IEnumerable<IItem> items, ContextAggregation aggregation, ContextConflict conflict);
    }
}
