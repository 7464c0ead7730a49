namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents a set of propeties representing a state of an item.
    /// </summary>
    public interface IItem : IEquatable<IItem>, System.Collections.Generic.IEnumerable<IAtom>, ICloneable<IItem>
    {
        /// <summary>
        /// Identity of the item, separate from its key.
        /// </summary>
        Guid Uid { get; }

        IKey Key { get; }

        IItemSet Set { get; set; }

        ItemState State { get; set; }

        /// <summary>
        /// Gets by index.
        /// </summary>
        object this[int propertyIndex] { get; }

        /// <summary>
        /// Gets a value by property name.
        /// </summary>
        object this[string propertyName] { get; }

        /// <summary>
        /// Gets or sets a value by property Guid. This is the only indexer that can write.
        /// </summary>
        object this[Guid propertyUid] { get; set; }

        /// <summary>
        /// Conflict decides whether the existing values are kept, replaced or merged with those of
        /// the given item.
        /// </summary>
        IItem Merge(IItem item, ContextConflict conflict);
    }
}
