/*
 * Gives the shared data access PostgreSQL connection-string and query builders for one entity.
 */
using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLDataAccess : DbDataAccess
    {
        public PostgreSQLDataAccess(IDataEntity entity) : base(entity, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder())
        {
        }
    }
}
