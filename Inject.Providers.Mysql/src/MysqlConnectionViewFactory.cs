/*
 * Builds MySQL connection views from a provider or a connection. The `as` casts yield null when
 * the argument is not the runtime Provider or Connection type.
 */
namespace Inject.Providers.Mysql
{
    using Framework.Application.Data;
    using Inject.Models.Runtime;

    public class MysqlConnectionViewFactory : IConnectionViewFactory
    {
        public IConnectionView Create(IProvider provider)
        {
            return new MysqlConnectionView(provider as Provider);
        }

        public IConnectionView Create(IConnection connection)
        {
            return new MysqlConnectionView(connection as Connection);
        }
    }
}
