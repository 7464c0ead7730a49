namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;
    using System;

    /// <summary>
    /// Provides a mechanism to fetch data one record at a time.
    /// </summary>
    public interface IItemIterator : IIndexable<object, Guid>, IDisposable
    {
        /// <summary>
        /// Raised once for every item while Iterate runs.
        /// </summary>
        event Action<IItem> Next;

        /// <summary>
        /// Iterates this data set.
        /// </summary>
        void Iterate();
    }
}
