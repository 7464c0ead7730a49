/*
 * Pages through a table's rows for MySQL using the LIMIT offset,count form.
 */
using System;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public sealed class MysqlDataViewAdapter : DbDataViewAdapter
    {
        public MysqlDataViewAdapter(IDataEntity entity)
            : base(entity, new MysqlConnectionStringBuilder(), new MysqlNameFormatter()) { }

        protected override string GetSelectQuery(IDataEntity entity, Int32 start, Int32 limit)
        {
            // Start is one-based: start 1 with limit 50 gives LIMIT 0,50, which skips no rows and
            // returns up to fifty.
            return String.Format("SELECT * FROM {0} LIMIT {2},{1}", Formatter.Format(entity), limit, start - 1);
        }
    }
}
