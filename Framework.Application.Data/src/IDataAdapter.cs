namespace Framework.Application.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a data adapter for accessing and manipulating data.
    /// </summary>
    public interface IDataAdapter : IDataService, IProviderService, ILoggable, IDisposable
    {
        /// <summary>
        /// Selects data objects that match the condition.
        /// </summary>
        /// <param name="where">
        /// The value or an expression representing the condition to match data.
        /// </param>
        void Select(Expression<Func<IItem, bool>> where);

        /// <summary>
        /// Deletes data objects that match the condition.
        /// </summary>
        /// <param name="where">
        /// The value or an expression representing the condition to match data.
        /// </param>
        void Delete(Expression<Func<IItem, bool>> where);

        /// <summary>
        /// Inserts the given data objects.
        /// </summary>
        /// <param name="items">
        /// The data objects to access.
        /// </param>
        void Insert(IEnumerable<IItem> items);

        /// <summary>
        /// Updates the given data objects.
        /// </summary>
        /// <param name="items">
        /// The data objects to access.
        /// </param>
        void Update(IEnumerable<IItem> items);

        /// <summary>
        /// Deletes the given data objects.
        /// </summary>
        /// <param name="items">
        /// The data objects to access.
        /// </param>
        void Delete(IEnumerable<IItem> items);
    }
}
