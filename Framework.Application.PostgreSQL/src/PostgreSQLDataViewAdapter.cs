using Framework.Application.Data;

namespace Framework.Application.PostgreSQL
{
    public sealed class PostgreSQLDataViewAdapter : DbDataViewAdapter
    {
        public PostgreSQLDataViewAdapter(IDataEntity entity) : base(entity, new PostgreSQLConnectionStringBuilder(), new PostgreSQLNameFormatter())
        { }
        /// <summary>
        /// start is one-based, as the other adapters read it, while OFFSET is zero-based; for
        /// example, start 101 and limit 50 return rows 101 to 150. With no ORDER BY, the rows that
        /// fall on a page follow the server's row order.
        /// </summary>
        protected override string GetSelectQuery(IDataEntity entity, int start, int limit)
        {
            return string.Format(@"SELECT * FROM {0} LIMIT {1} OFFSET {2}", Formatter.Format(entity), limit, start - 1);
        }                

    }
}
