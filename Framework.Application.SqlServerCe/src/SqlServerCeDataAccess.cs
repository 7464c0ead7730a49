/*
 * Gives the generic data access base for one entity a SQL Server Compact connection string builder
 * and query builder.
 */
using Framework.Application.Data;

namespace Framework.Application.SqlServerCe
{
    public class SqlServerCeDataAccess : DbDataAccess
    {
        public SqlServerCeDataAccess(IDataEntity entity)
            : base(entity, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }
    } // SqlServerCeDataAccess
} // Framework.Application.SqlServerCe
