using System;
using System.Transactions;

using Framework.Application.Data;

namespace Framework.Integration.Data
{
    /// <summary>
    /// Provides an implementation of <seealso cref="ITransactionScopeFactory"/>
    /// based on the Global Transaction Scope class of the .NET Framework.
    /// </summary>
    public sealed class SystemTransactionScopeFactory : ITransactionScopeFactory
    {
        /// <summary>
        /// Backing store for <seealso cref="IsolationLevel"/>.
        /// </summary>
        private readonly IsolationLevel _IsolationLevel;
        /// <summary>
        /// Gets the <see cref="IsolationLevel"/> value to use for
        /// transaction scopes created by this instance.
        /// </summary>
        private IsolationLevel IsolationLevel
        {
            get { return _IsolationLevel; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemTransactionScopeFactory"/> class.
        /// </summary>
        /// <param name="isolationLevel">The <see cref="IsolationLevel"/> to use for
        /// transaction scopes created by this instance.</param>
        public SystemTransactionScopeFactory(IsolationLevel isolationLevel)
        {
            // This level is applied to every scope created here; the parameterless constructor
            // uses Serializable.
            _IsolationLevel = isolationLevel;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemTransactionScopeFactory"/> class.
        /// </summary>
        public SystemTransactionScopeFactory()
            : this(System.Transactions.IsolationLevel.Serializable)
        { }

        /// <see cref="ITransactionScopeFactory.Create"/>
        //---------------- <impl:ITransactionScopeFactory> -------------------/
        public ITransactionScope Create(IConnection connection)
        {
            // A SessionTimeOut of zero means the transaction manager's default timeout; otherwise
            // the value is in seconds, for example 30 gives a 30 second timeout.
            return new SystemTransactionScope
                 (TransactionScopeOption.Required, IsolationLevel,
                    (connection.SessionTimeOut == 0) ?
                    (TransactionManager.DefaultTimeout) :
                    (TimeSpan.FromSeconds(connection.SessionTimeOut)));
        }
        //---------------- </impl:ITransactionScopeFactory> ------------------/
    }
}
