using System;

using Framework.Application.Data;

namespace Framework.Application.Sqlite
{
    public class SqliteDataAdapter : DbDataAdapter
    {
        public SqliteDataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder())
        {
        }
    }
}
