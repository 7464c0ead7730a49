/*
 * View model for the SQL Server connection window; it adds nothing to what DbConnectionViewModel
 * provides.
 */
using Inject.Models.Runtime;

namespace Inject.Providers.SqlServer
{
    public class SqlServerConnectionViewModel : DbConnectionViewModel
    {
        public SqlServerConnectionViewModel(Inject.Models.Runtime.Connection service)
            : base(service)
        {

        }
    }
}
