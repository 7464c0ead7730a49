using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Transactions;

using Framework.Application.Data;

namespace Framework.Integration.Data
{
    /// <summary>
    /// Defines an IDbConnection lifetime scope.
    /// </summary>
    public class DbConnectionScope : IDbConnectionScope
    {
        /// <summary>
        /// The thread-static instance of this class.
        /// </summary>
        [ThreadStatic]
        private static DbConnectionScope __CurrentScope;

        /// <summary>
        /// Backing store for <seealso cref="PriorScope"/>.
        /// </summary>
        private readonly DbConnectionScope _PriorScope;
        /// <summary>
        /// Backing store for <seealso cref="Connections"/>.
        /// </summary>
        private readonly Dictionary<string, DbConnection> _Connections;

        /// <summary>
        /// Gets a reference to the currently innermost scope.
        /// </summary>
        public static DbConnectionScope Current
        {
            get { return __CurrentScope; }
        }

        /// <summary>
        /// Got a reference to the instance prior to this instance.
        /// </summary>
        private DbConnectionScope PriorScope
        {
            get { return _PriorScope; }
        }
        /// <summary>
        /// Gets a map of connection strings and open connect instances contained in this instance.
        /// </summary>
        private Dictionary<string, DbConnection> Connections
        {
            get { return _Connections; }
        }
        /// <summary>
        /// Gets or sets a value that indicates whether the Dispose() method has been called.
        /// </summary>
        private bool IsDisposed
        {
            get; set;
        }

        /// <summary>
        /// Initializes a new instance of the <seealso cref="DbConnectionScope"/> class.
        /// </summary>
        public DbConnectionScope()
        {
            // Scopes form a per-thread stack: the constructor pushes this instance, and Dispose
            // pops back to the nearest prior scope that is still alive.
            _PriorScope = __CurrentScope;
            _Connections = new Dictionary<string, DbConnection>();

            // Creating a scope always makes it current, even when an outer scope already exists on
            // this thread.
            __CurrentScope = this;
        }

        /// <summary>
        /// Determines whether a transaction scope is required for the specified connection.
        /// </summary>
        /// <param name="connection">The connection that require a transaction scope.</param>
        /// <returns>True if the connection requires a transaction scope; false otherwise.</returns>
        public static bool TransactionRequired(IDbConnection connection)
        {
            // A new transaction is needed when no scope exists on this thread, or when the scope
            // does not already own an open transaction for this connection.
            return (__CurrentScope == null) || !__CurrentScope.IsInTransactionScope(connection);
        }
        /// <summary>
        /// Gets the currently active transaction.
        /// </summary>
        /// <param name="connection">The connection of the owner.</param>
        /// <returns>The currently active transaction or null if none is active.</returns>
        public static IDbTransaction GetTransaction(IDbConnection connection)
        {
            // This dereferences the current scope without a null check, so callers must first see
            // TransactionRequired return false, which implies a scope exists.
            return __CurrentScope.GetScopeTransaction(connection);
        }

        /// <summary>
        /// Determines if an open transaction of a transaction scope exists for the specified connection.
        /// </summary>
        /// <param name="connection">The connection to determine the transaction for.</param>
        /// <returns>True if an open transacton exists for the specified connection in a transaction scope; false otherwise.</returns>
        protected virtual bool IsInTransactionScope(IDbConnection connection)
        {
            // Both an ambient System.Transactions transaction and a registered connection with the
            // same connection string are needed; either one alone is not enough.
            return (Transaction.Current != null) && ContainsKey(connection.ConnectionString);
        }
        /// <summary>
        /// Gets the currently active transaction.
        /// </summary>
        protected virtual IDbTransaction GetScopeTransaction(IDbConnection connection)
        {
            // The base scope does not hand out transactions, so a caller that relies on the
            // ambient transaction gets null here.
            return null;
        }

        /// <summary>
        /// Provides a virtual template method for opening a connection.
        /// </summary>
        /// <param name="connection">The connection to open.</param>
        /// <param name="connectionString">The connection string of the connection to open.</param>
        protected virtual void OpenConnection(DbConnection connection, string connectionString)
        {
            connection.ConnectionString = connectionString;
            connection.Open();

            // The dictionary is keyed by the connection string after assignment, which a provider
            // may normalise, so an entry can exist under both the original and the normalised key.
            if (!ContainsKey(connection.ConnectionString))
                Connections[connection.ConnectionString] = connection;
        }
        /// <summary>
        /// Provides a virtual template method for closing a connection.
        /// </summary>
        /// <param name="connection">The connection to close.</param>
        protected virtual void CloseConnection(DbConnection connection)
        {
            connection.Dispose();
        }

        /// <summary>
        /// Determines whether a specified connection string exists in this instance.
        /// </summary>
        /// <param name="connectionString">The connection string to check.</param>
        /// <returns>True if an open connection with the specified connection string exists; false otherwise.</returns>
        /// <exception cref="ObjectDisposedException">This intance of the <seealso cref="DbConnectionScope"/> class has been disposed.</exception>
        protected bool ContainsKey(string connectionString)
        {
            CheckDisposed();
            return Connections.ContainsKey(connectionString);
        }
        /// <summary>
        /// Confirms that the object hasn't been previously disposed.
        /// </summary>
        /// <exception cref="ObjectDisposedException">This instance of the <seealso cref="DbConnectionScope"/> class has been disposed.</exception>
        protected void CheckDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException("DbConnectionScope");
        }

        /// <summary>
        /// Creates a new connection using the given factory and connection string for this scope
        /// and registers the connection with the scope or gets a previously registered connection.
        /// If such a connection is found, it is opened if necessary before being returned.
        /// </summary>
        /// <param name="factory">The factory to use for connection creation.</param>
        /// <param name="connectionString">The connection string used to initialize the connection object that will be returned.</param>
        /// <returns>The connection object that was already in use if one was found, or a new open one otherwise.</returns>
        /// <exception cref="ObjectDisposedException">This intance of the <seealso cref="DbConnectionScope"/> class has been disposed.</exception>
        public DbConnection GetConnection(DbProviderFactory factory, string connectionString)
        {
            CheckDisposed();

            // find a previously registered connection or create a new one

            DbConnection conn;

            // Connections are shared per exact connection string, so nested calls with an
            // identical string reuse one connection and its transaction.
            if (!this.Connections.TryGetValue(connectionString, out conn))
            {
                conn = factory.CreateConnection();
                this.Connections[connectionString] = conn;
            }

            // open the connection if it hasn't been opened already
            if (conn.State == ConnectionState.Closed) OpenConnection(conn, connectionString);

            return conn;
        }

        /// <summary>
        /// Resets the connection context at the start of the scope to the state at the end of the scope
        /// and closes and disposes all open connection objects.
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed)
            {
                // Only the innermost scope changes Current; disposing an outer scope first leaves
                // Current alone until the inner ones unwind.
                if (__CurrentScope == this)
                {
                    DbConnectionScope prior = this.PriorScope;
                    // Outer scopes disposed out of order are skipped, so Current never points at a
                    // disposed scope; null means no live scope remains.
                    while (prior != null && prior.IsDisposed)
                    {
                        prior = prior.PriorScope;
                        __CurrentScope = prior;
                    }

                    __CurrentScope = prior;
                }

                var connections = this.Connections;

                // The flag is set before closing, so CloseConnection overrides that call
                // ContainsKey would throw ObjectDisposedException.
                IsDisposed = true;

                // Distinct is needed because one connection can be stored under two keys; without
                // it the same connection would be closed twice.
                foreach (var connection in connections.Values.Distinct())
                    CloseConnection(connection);
            }
        }
    }

    /// <summary>
    /// Defines an IDbConnection lifetime scope in which a transaction scope is present.
    /// </summary>
    public class DbConnectionWithTransactionScope : DbConnectionScope
    {
        /// <summary>
        /// Determines if an open transaction of a transaction scope exists for the specified connection.
        /// </summary>
        /// <param name="connection">The connection to determine the transaction for.</param>
        /// <returns>True if an open transacton exists for the specified connection in a transaction scope; false otherwise.</returns>
        protected override bool IsInTransactionScope(System.Data.IDbConnection connection)
        {
            if (DbTransactionScope.Current != null)
            {
                // With no transaction begun yet, any registered connection counts as inside the
                // scope; once one exists, only its own connection counts.
                if (DbTransactionScope.Current.Transaction == null)
                    return ContainsKey(connection.ConnectionString);
                else if (DbTransactionScope.Current.Transaction.Connection == connection)
                    return ContainsKey(connection.ConnectionString);
            }

            return false;
        }

        /// <see cref="DbConnectionScope.GetScopeTransaction"/>
        protected override IDbTransaction GetScopeTransaction(IDbConnection connection)
        {
            // BeginTransaction does nothing if a transaction already exists, so every caller in
            // the scope shares the first one; the isolation argument is not passed to the
            // connection.
            DbTransactionScope.Current.BeginTransaction(connection, System.Data.IsolationLevel.Serializable);

                return DbTransactionScope.Current.Transaction;
        }

        /// <see cref="DbConnectionScope.CloseConnection"/>
        protected override void CloseConnection(DbConnection connection)
        {
            // This needs a live DbTransactionScope on the thread, otherwise Current is null; the
            // scope's open transaction is rolled back before its connection is disposed.
            DbTransactionScope.Current.EndTransaction(connection);
            base.CloseConnection(connection);
        }
    }
}
