using System.Data;

using Framework.Application.Infrastructure;
using Framework.Integration.Data;

namespace Framework.Application.Data
{
    /// <summary>
    /// Serves as a base class for implementing a data transaction supported by a database provider.
    /// </summary>
    /// <remarks>
    /// Default formatting strategy is to use <see cref="INameFormatter" /> that encapsulated the provider, this can be overriden.
    /// </remarks>
    /// <typeparam name="T">The type of the element involved in bould the connection string (DataEntity, DataSource, etc.)</typeparam>
    public abstract partial class DbDataTransaction<T> : IProviderService, ILoggable, IDataTransaction
        where T : IDataSourceElement
    {
        /// <summary>
        /// Backing store for <seealso cref="Element"/>.
        /// </summary>
        private readonly T _Element;
        /// <summary>
        /// Backing store for <seealso cref="Formatter"/>.
        /// </summary>
        private readonly IDbQueryBuilder _Formatter;
        /// <summary>
        /// Backing store for <seealso cref="Builder"/>.
        /// </summary>
        private readonly IConnectionStringBuilder _Builder;

        /// <summary>
        /// Gets the element supplied to the data transaction.
        /// </summary>
        protected T Element
        {
            get { return _Element; }
        }
        /// <summary>
        /// Gets the <see cref="IDbQueryBuilder"/> supplied to the data transaction.
        /// </summary>
        protected IDbQueryBuilder Formatter
        {
            get { return _Formatter; }
        }
        /// <summary>
        /// Gets the <see cref="IConnectionStringBuilder"/> supplied to the data transaction.
        /// </summary>
        protected IConnectionStringBuilder Builder
        {
            get { return _Builder; }
        }

        /// <summary>
        /// Gets the connection of the data transaction.
        /// </summary>
        protected IDbConnection Connection
        {
            get; private set;
        }
        /// <summary>
        /// Gets or sets a value that indicates whether to keep the connection
        /// and transaction alive after execution.
        /// </summary>
        private bool KeepConnectionAlive
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the current connection depth count.
        /// </summary>
        private int ConnectionDepth
        {
            get; set;
        }
        /// <summary>
        /// Gets the refrence to <see cref="IDbTransaction"/> created by the data transaction.
        /// </summary>
        protected IDbTransaction Transaction
        {
            get; private set;
        }
        /// <summary>
        /// Gets or sets the transaction depth count.
        /// </summary>
        private int TransactionDepth
        {
            get; set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DbDataTransaction{T}"/> class.
        /// </summary>
        /// <param name="element">The data element driving the connection string creation.</param>
        /// <param name="builder">The arguments to be submitted to the connection string builder.</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be passed for constructor injection. It is not
        /// mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance.</param>
        /// <param name="keepConnectionAlive">True if the connection and transaction should be kept alive after execution; false otherwise.</param>
        protected DbDataTransaction(T element, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive)
        {
            _Element = element;
            _Builder = builder;
            _Formatter = formatter;

            // Keep-alive adds an extra depth level in OpenConnection, so the connection survives
            // the matching DisposeTransaction.
            KeepConnectionAlive = keepConnectionAlive;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="DbDataTransaction{T}"/> class.
        /// </summary>
        /// <param name="element">The data element driving the connection string creation.</param>
        /// <param name="builder">The arguments to be submitted to the connection string builder.</param>
        /// <param name="formatter">The <see cref="INameFormatter" /> to be pass for constructor injection. It is not
        /// mandatory to supply one. If it is, the provider (or the provider credentials) is take by the supplied instance.</param>
        protected DbDataTransaction(T element, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : this(element, builder, formatter, true)
        { }

        /// <summary>
        /// Creates a <see cref="IDbCommand"/> supplied by the connection.
        /// </summary>
        protected IDbCommand CreateCommand()
        {
            // create the command with the transaction
            IDbCommand command = Connection.CreateCommand();
            // Commands join the current transaction, or none if Transaction is null.
            command.Transaction = Transaction;

            IConnection conn = Element.GetDataSource().GetConnection();

            // Zero or a negative value keeps the provider's default command timeout.
            if(conn.CommandTimeOut > 0)
                command.CommandTimeout = conn.CommandTimeOut;

            return command;
        }
        /// <summary>
        /// Gets the connection string needed to complete the data transaction.
        /// </summary>
        protected virtual string GetConnectionString()
        {
            return Builder.Build(Element.GetDataSource());
        }

        /// <summary>
        /// Opens the data transaction's connection if it is not already.
        /// </summary>
        protected void OpenConnection()
        {
            // A connection is created only at depth zero; nested calls just increase the counter.
            if (ConnectionDepth == 0)
            {
                DbConnectionFactory factory = new DbConnectionFactory(
                        Element.GetDataSource().GetConnection().GetProvider().Invariant, GetConnectionString());

                Connection = factory.Create().Connection;

                // if KeepConnectionAlive is true, initialize depth counter to 1
                // so the connection initialization doesnt reset it to 0.
                if (KeepConnectionAlive)
                    ConnectionDepth += 1;
            }

            // With keep-alive, the first open gives depth 2, for example, so a single
            // DisposeTransaction leaves it at 1 and the connection stays open.
            ConnectionDepth += 1;
        }
        /// <summary>
        /// Close and disposes an open connection.
        /// </summary>
        protected void CloseConnection()
        {
            if (Connection == null)
                return;

            // CloseConnection ignores ConnectionDepth, so callers that use it directly bypass the
            // nesting count. A connection scope's connection stays open for the scope.
            if (DbConnectionScope.Current == null)
                Connection.Dispose();
            Connection = null;
        }
        /// <summary>
        /// Disposes the transaction if required.
        /// </summary>
        protected void DisposeTransaction()
        {
            // Calls at depth zero are ignored, so extra DisposeTransaction calls are harmless.
            if (ConnectionDepth > 0)
            {
                ConnectionDepth--;

                if (ConnectionDepth == 0)
                {
                    if (Transaction != null)
                    {
                        // One still held at StartTransaction's extra level is the scope's, which
                        // ends it.
                        if (TransactionDepth == 0)
                            Transaction.Dispose();
                        Transaction = null;
                        TransactionDepth = 0;
                    }

                    CloseConnection();
                }
            }
        }

        /// <see cref="IDataTransaction.StartTransaction" />
        //---------------------- <IDataTransaction> ------------------------/
        public void StartTransaction()
        {
            OpenConnection();

            // Only the outermost StartTransaction begins or attaches a transaction; inner calls
            // only increase the depth.
            TransactionDepth += 1;

            if (TransactionDepth == 1)
            {
                // do the following only the first nest

                if (DbConnectionScope.TransactionRequired (Connection))
                    Transaction = Connection.BeginTransaction();
                else
                {
                    Transaction = DbConnectionScope.GetTransaction(Connection);
                    // The extra depth level keeps the shared transaction from being committed or
                    // disposed here, because that transaction belongs to the scope.
                    TransactionDepth += 1;
                }
            }
        }

        /// <see cref="IDataTransaction.CommitTransaction" />
        public void CommitTransaction()
        {
            // Commit happens only when the outermost level unwinds, for example depth 3 to 2 to 1
            // to 0, and only at 0.
            if (--TransactionDepth == 0)
            {
                Transaction.Commit();

                Transaction.Dispose();
                Transaction = null;
            }
        }

        /// <see cref="IDataTransaction.RollbackTransaction" />
        public void RollbackTransaction()
        {
            // An inner rollback only lowers the depth; the real rollback happens at the outermost
            // level.
            if (--TransactionDepth == 0)
            {
                Transaction.Rollback();

                Transaction.Dispose();
                Transaction = null;
            }
        }

        /// <see cref="IDataTransaction.Dispose" />
        public virtual void Dispose()
        {
        }
        //---------------------- </IDataTransaction> ------------------------/
    }
}
