namespace Framework.Application.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Represents a generic data set.
    /// </summary>
    public interface IDataSet<TKey> : IDataSet, IEnumerable<IItemSet>
    {
        /// <summary>
        /// Gets the associated item set.
        /// </summary>
        IItemSet this[TKey key] { get; }
    }
}
