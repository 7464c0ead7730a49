using System;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlDataAdapter : DbDataAdapter
    {
        public MysqlDataAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder())
        {
        }
    }
}
