using System;
using Framework.Application.Data;

namespace Framework.Application.Rest
{
    /// <summary>
    /// Represents a REST connection scope.
    /// </summary>
    public class RestConnectionScope : IConnectionScope
    {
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
