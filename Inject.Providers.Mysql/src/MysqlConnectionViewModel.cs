/*
 * View model for the MySQL connection window that adds nothing to the shared database connection
 * view model.
 */
namespace Inject.Providers.Mysql
{
    using Inject.Models.Runtime;

    public class MysqlConnectionViewModel : DbConnectionViewModel
    {
        public MysqlConnectionViewModel(Connection service)
            : base(service)
        {
        }
    }
}
