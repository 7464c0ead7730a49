using System.Data.Common;

using Framework.Application.Data;

namespace Framework.Integration.Data
{
    /// <summary>
    /// Provides an implementation of <seealso cref="IConnectionScopeFactory"/>
    /// based on the <seealso cref="DbConnectionWithTransactionScope"/> class.
    /// </summary>
    public sealed class DbConnectionWithTransactionScopeFactory : IConnectionScopeFactory
    {
        /// <see cref="IConnectionScopeFactory.Create"/>
        //--------------- <impl:IConnectionScopeFactory> ------------------------/
        public IConnectionScope Create(IConnection connection)
        {
            // The connection argument is not used; every call returns a fresh scope that becomes
            // the current scope of the calling thread.
            return new DbConnectionWithTransactionScope();
        }
        //--------------- </impl:IConnectionScopeFactor> ------------------------/
    }
}
