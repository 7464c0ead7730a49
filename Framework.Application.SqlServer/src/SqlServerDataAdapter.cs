using System;

using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerDataAdapter : DbDataAdapter
    {
        public SqlServerDataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        {
        }
    }
}
