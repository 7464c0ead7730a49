using System;
using Framework.Application.Data;

namespace Framework.Application.Rest
{
    /// <summary>
    /// Represents a REST transaction scope.
    /// </summary>
    public class RestTransactionScope : ITransactionScope
    {
        #region ITransactionScope Members

        /// <summary>
        /// Completes the transaction scope.
        /// </summary>
        public virtual void Complete()
        {
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #endregion
    }
}
