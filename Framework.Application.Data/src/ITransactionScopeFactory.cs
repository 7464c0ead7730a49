/*
 * Declares a factory that creates a transaction scope for a given connection.
 */
namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    public interface ITransactionScopeFactory : IProviderService, ILoggable
    {
        ITransactionScope Create(IConnection connection);
    }
}
