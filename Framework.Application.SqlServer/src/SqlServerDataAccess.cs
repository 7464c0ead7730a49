/*
 * Fits the generic entity data access base to SQL Server by giving it SQL Server connection string
 * and query builders.
 */
using System.Data.Common;
using System.Data.SqlClient;
using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerDataAccess : DbDataAccess
    {
        public SqlServerDataAccess(IDataEntity entity)
            : base(entity, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        { }
    }

}
