using System;
using Framework.Application.Data;

namespace Inject.Runtime
{
    /// <summary>
    /// The transaction and connection scopes the provider of a connection offers for writing;
    /// disposing without Complete rolls the writes back. A provider without them gives none.
    /// </summary>
    internal sealed class LoadScope : IDisposable
    {
        private readonly ITransactionScope _Transaction;
        private readonly IConnectionScope _Connection;

        public LoadScope(IProviderServiceFactory services, IConnection connection)
        {
            var transactions = services.Create<ITransactionScopeFactory>();
            var connections = services.Create<IConnectionScopeFactory>();
            _Transaction = transactions == null ? null : transactions.Create(connection);
            _Connection = connections == null ? null : connections.Create(connection);
        }

        public void Complete()
        {
            if (_Transaction != null)
                _Transaction.Complete();
        }

        public void Dispose()
        {
            if (_Connection != null)
                _Connection.Dispose();
            if (_Transaction != null)
                _Transaction.Dispose();
        }
    }
}
