/*
 * Wraps a System.Transactions scope behind ITransactionScope. The default constructor asks for a
 * required, serializable transaction with the manager's default timeout. Complete is ignored once
 * disposed, and Dispose runs the inner scope's disposal only once. Disposing without calling
 * Complete lets that scope roll the transaction back.
 */
using System;
using System.Transactions;

namespace Framework.Integration.Data
{
    public sealed class SystemTransactionScope : Framework.Application.Data.ITransactionScope, IDisposable
    {
        private readonly TransactionScope _Scope;

        private TransactionScope Scope
        {
            get { return _Scope;  }
        }

        /// <summary>
        /// Set on the first Dispose; it guards both Complete and any repeated Dispose.
        /// </summary>
        private Boolean Disposed
        { get; set; }

        public SystemTransactionScope(TransactionScopeOption option, IsolationLevel isolationLevel, TimeSpan timeout)
        {
            _Scope = new TransactionScope(option, new TransactionOptions() { IsolationLevel = isolationLevel, Timeout = timeout });
        }
        public SystemTransactionScope() : this(TransactionScopeOption.Required, IsolationLevel.Serializable, TransactionManager.DefaultTimeout)
        { }

        #region ITransactionScope Members
        public void Complete()
        {
            if (!Disposed)
                Scope.Complete();
        }
        #endregion
        public void Dispose()
        {
            if (!Disposed)
            {
                Disposed = true;
                Scope.Dispose();
            }
        }
    }
}
