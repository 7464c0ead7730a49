using Framework.Application.Data;

namespace Framework.Application.Rest
{
    /// <summary>
    /// Represents a REST connection scope factory.
    /// This class cannot be inherited.
    /// </summary>
    public sealed class RestConnectionScopeFactory : IConnectionScopeFactory
    {
        #region IConnectionScopeFactory Members

        /// <summary>
        /// Creates a connection scope.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>A connection scope.</returns>
        public IConnectionScope Create(IConnection connection)
        {
            // The connection argument is ignored, including null, because the REST backend has
            // nothing to open. Each call returns a new scope whose Dispose does nothing, so
            // callers may dispose it freely.
            return new RestConnectionScope();
        }

        #endregion
    }
}
