/*
 * Supplies the base connection view with a factory that builds a MySQL connection window, either
 * for an existing connection or for a new one from a provider.
 */
namespace Inject.Providers.Mysql
{
    using Inject.Models.Runtime;
    using System.Windows;

    public class MysqlConnectionView : ConnectionView
    {
        public MysqlConnectionView(Connection connection)
            : base(w => new MysqlConnectionWindow(w), connection)
        {
        }

        public MysqlConnectionView(Provider provider)
            : base(w => new MysqlConnectionWindow(w), provider)
        {
        }
    }
}
