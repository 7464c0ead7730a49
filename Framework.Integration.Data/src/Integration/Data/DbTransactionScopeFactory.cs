using Framework.Application.Data;

namespace Framework.Integration.Data
{
    /// <summary>
    /// Provides an implementation of <seealso cref="ITransactionScopeFactory"/>
    /// based on the <seealso cref="DbTransactionScope"/> class.
    /// </summary>
    public sealed class DbTransactionScopeFactory : ITransactionScopeFactory
    {
        /// <summary>
        /// The connection argument is not used; the scope becomes the current transaction scope of
        /// the calling thread.
        /// </summary>
        public ITransactionScope Create(IConnection connection)
        {
            return new DbTransactionScope();
        }
    }
}
