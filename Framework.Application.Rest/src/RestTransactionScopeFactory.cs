using Framework.Application.Data;

namespace Framework.Application.Rest
{
    /// <summary>
    /// Represents a REST transaction scope factory.
    /// This class cannot be inherited.
    /// </summary>
    public sealed class RestTransactionScopeFactory : ITransactionScopeFactory
    {
        #region ITransactionScopeFactory Members

        /// <summary>
        /// Creates a transaction scope.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <returns>A transaction scope.</returns>
        public ITransactionScope Create(IConnection connection)
        {
            // The connection argument is ignored, including null. The returned scope's Complete
            // and Dispose do nothing, so no work is committed or rolled back here.
            return new RestTransactionScope();
        }

        #endregion
    }
}
