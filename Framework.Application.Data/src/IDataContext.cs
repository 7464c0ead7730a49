namespace Framework.Application.Data
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a container for data objects.
    /// </summary>
    public interface IDataContext<TKey> : IDataContext, IQueryable<IItemSet>, ICloneable<IDataContext>, ILoggable
    {
        /// <summary>
        /// Gets the associated item set.
        /// </summary>
        IItemSet this[TKey key] { get; }
    }
}
