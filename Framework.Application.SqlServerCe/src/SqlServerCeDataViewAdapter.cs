/*
 * Adapts one entity's data view to SQL Server Compact, passing the base a connection string
 * builder and a name formatter instead of a query builder.
 */
namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public sealed class SqlServerCeDataViewAdapter : DbDataViewAdapter
    {
        public SqlServerCeDataViewAdapter(IDataEntity entity)
            : base(entity, new SqlServerCeConnectionStringBuilder(), new SqlServerCeNameFormatter())
        {
        }
    } // SqlServerCeDataViewAdapter
} // Framework.Application.SqlServerCe
