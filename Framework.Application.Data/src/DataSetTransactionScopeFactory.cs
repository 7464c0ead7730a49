/*
 * Gives out a new DataSet transaction scope, which becomes current on the calling thread; the
 * connection is ignored.
 */
namespace Framework.Application.Data
{
    public sealed class DataSetTransactionScopeFactory : ITransactionScopeFactory
    {
        public ITransactionScope Create(IConnection connection)
        {
            return new DataSetTransactionScope();
        }
    }
}
