namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// Represents the access to data.
    /// </summary>
    public interface IDataAccess : IProviderService, ILoggable
    {
        /// <summary>
        /// Determines if data matching the condition exists.
        /// </summary>
        /// <param name="where">
        /// The value or an expression representing the condition to match data.
        /// </param>
        bool Exists(Expression<Func<IItem, bool>> where);
    }
}
