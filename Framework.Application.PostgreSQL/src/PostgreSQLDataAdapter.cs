using System;

using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLDataAdapter : DbDataAdapter
    {
        public PostgreSQLDataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder())
        {
        }
    }
}
