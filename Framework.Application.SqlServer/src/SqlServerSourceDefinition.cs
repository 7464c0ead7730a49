/*
 * Fits the generic source definition base to SQL Server with its connection string and query
 * builders, and reports that databases can be both created and dropped.
 */
using System.Data.SqlClient;
using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerSourceDefinition : DbSourceDefinition
    {
        public SqlServerSourceDefinition(IDataSource element)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        { }

        public override bool CanCreate
        {
            get { return true; }
        }

        public override bool CanDrop
        {
            get { return true; }
        }
    }

}
