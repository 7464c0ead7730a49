/*
 * Builds a FixedLengthConnectionView for a provider or an existing connection; the `as` casts give
 * null when the argument is not the concrete Provider or Connection.
 */
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Runtime;

namespace Inject.Providers.FixedLength
{
    public class FixedLengthConnectionViewFactory : IConnectionViewFactory
    {
        #region IConnectionViewFactory Members

        public IConnectionView Create(IProvider provider)
        {
            return new FixedLengthConnectionView(provider as Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            return new FixedLengthConnectionView(connection as Connection);
        }

        #endregion
    }
}
