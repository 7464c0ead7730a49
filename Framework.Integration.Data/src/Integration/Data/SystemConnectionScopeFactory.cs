using Framework.Application.Data;

namespace Framework.Integration.Data
{
    /// <summary>
    /// Provides an implementation of <seealso cref="IConnectionScopeFactory"/>
    /// based on the <seealso cref="DbConnectionScope"/> class.
    /// </summary>
    public sealed class SystemConnectionScopeFactory : IConnectionScopeFactory
    {
        /// <see cref="IConnectionScopeFactory.Create"/>
        //--------------- <impl:IConnectionScopeFactory> ------------------------/
        public IConnectionScope Create(IConnection connection)
        {
            // The connection argument is not used; the scope becomes the current scope of the
            // calling thread.
            return new DbConnectionScope();
        }
        //--------------- </impl:IConnectionScopeFactor> ------------------------/
    }
}
