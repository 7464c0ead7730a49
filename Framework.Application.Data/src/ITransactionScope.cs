namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;
    using System;

    /// <summary>
    /// Represents a transaction scope.
    /// </summary>
    public interface ITransactionScope : IProviderService, ILoggable, IDisposable
    {
        /// <summary>
        /// Marks the scope as successful. Disposing without calling this leaves the work
        /// uncommitted.
        /// </summary>
        void Complete();
    }
}
