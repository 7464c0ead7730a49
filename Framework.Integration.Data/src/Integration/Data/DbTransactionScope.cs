using System;
using System.Data;

using Framework.Application.Data;
using Framework.Application.Infrastructure;

using Resources = Framework.Application.Data.Properties.Resources;

namespace Framework.Integration.Data
{
    /// <summary>
    /// Defines a scope in which a database transaction can be accessed between
    /// multiple invokations of the Open/Close/Dispose methods of a DbConnection instance.
    /// </summary>
    /// <remarks>
    /// When an instance of the <see cref="DbTransactionScope"/> class gets created,
    /// it sets itself a the current innermost transaction scope. All subsequent
    /// accesses to a database transaction occur on the current scope. Once the current
    /// transaction scope gets disposed (through the Dispose method), the state is
    /// reset to the state at the start of the scope and the transaction is closed.
    /// </remarks>
    public sealed class DbTransactionScope : ITransactionScope, ILoggable
    {
        /// <summary>
        /// The current scope in a thread-static context.
        /// </summary>
        [ThreadStatic]
        private static DbTransactionScope __CurrentScope;

        /// <summary>
        /// Gets the current scope.
        /// </summary>
        public static DbTransactionScope Current
        {
            get { return __CurrentScope; }
        }

        /// <summary>
        /// Gets or sets the prior transaction scope.
        /// </summary>
        private DbTransactionScope PriorScope
        {
            get; set;
        }

        /// <summary>
        /// Gets the current transaction.
        /// </summary>
        public IDbTransaction Transaction
        {
            get; private set;
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the scope has been disposed.
        /// </summary>
        private bool Disposed
        {
            get; set;
        }
        /// <summary>
        /// Gets or sets a value that indicates whether the transaction was properly ended.
        /// </summary>
        private bool Ended
        {
            get; set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbTransactionScope"/> class.
        /// </summary>
        public DbTransactionScope()
        {
            // The same per-thread stack as the connection scope: pushed here, popped in Dispose.
            PriorScope = __CurrentScope;
            __CurrentScope = this;
        }

        /// <summary>
        /// Begins a transaction for a connection.
        /// </summary>
        /// <param name="connection">The connection for which to begin the transaction.</param>
        /// <param name="isolation">The isolation level of the transaction.</param>
        /// <remarks>
        /// The transaction is only begin when the current transaction is null.
        /// </remarks>
        public void BeginTransaction(IDbConnection connection, IsolationLevel isolation)
        {
            // Only the first caller starts a transaction; later connections get the existing
            // transaction, even if it is bound to another connection.
            if (Transaction == null)
                Transaction = connection.BeginTransaction();
        }
        /// <summary>
        /// Ends a transaction for a given connection.
        /// </summary>
        /// <param name="connection">The connection for which the transaction should be ended.</param>
        public void EndTransaction(IDbConnection connection)
        {
            // A transaction that belongs to another connection is left untouched.
            if ((Transaction != null) && (Transaction.Connection == connection))
                EndTransaction();
        }

        /// <summary>
        /// Ends the current transaction with a rollback.
        /// </summary>
        private void EndTransaction()
        {
            // The Ended flag makes rollback and commit mutually exclusive, so a transaction that
            // was Completed is not rolled back by Dispose.
            if (Transaction != null && !Disposed && !Ended)
            {
                try
                {
                    // Ended is set before Rollback, so a failing rollback is not retried; the
                    // finally block still disposes and clears the transaction.
                    Ended = true;
                    // needs to be validated because external functions might
                    // close or dispose the connection or transaction instances.
                    if (Transaction.Connection != null &&
                        Transaction.Connection.State == ConnectionState.Open)
                        Transaction.Rollback();
                }
                catch (Exception ex)
                {
                    this.Error(ex, null, Resources.DbTransactionScopeRollbackError);
                    throw;
                }
                finally
                {
                    Transaction.Dispose();
                    Transaction = null;
                }
            }
        }

        /// <summary>
        /// Commits the current transaction, if any, to the data source.
        /// </summary>
        public void Complete()
        {
            if (Transaction != null && !Disposed && !Ended)
            {
                try
                {
                    Ended = true;
                    // Ended is set first, so a failed commit is not followed by a rollback attempt
                    // from Dispose; the exception is logged and rethrown.
                    Transaction.Commit();
                }
                catch (Exception ex)
                {
                    this.Error(ex, null, Resources.DbTransactionScopeCommitError);
                    throw;
                }
                finally
                {
                    Transaction.Dispose();
                    Transaction = null;
                }
            }
        }

        /// <summary>
        /// Rolls back changes made to the database during the scope and resets the state at the start of the scope.
        /// </summary>
        public void Dispose()
        {
            if (!Disposed)
            {
                if (__CurrentScope == this)
                {
                    DbTransactionScope prior = this.PriorScope;
                    while (prior != null && prior.Disposed)
                    {
                        prior = prior.PriorScope;
                        __CurrentScope = prior;
                    }

                    __CurrentScope = prior;
                }

                // Without a prior Complete this rolls back; after Complete, Transaction is null
                // and nothing happens.
                EndTransaction();

                // Disposed is set only after EndTransaction, because EndTransaction does nothing
                // once the scope is disposed.
                Disposed = true;
            }
        }
    }
}
