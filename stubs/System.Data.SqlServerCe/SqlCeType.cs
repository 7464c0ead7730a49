// Stand-in for System.Data.SqlServerCe (not served here): a column's provider type.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeType
    {
        public SqlCeType(SqlDbType sqlDbType)
        {
            SqlDbType = sqlDbType;
        }

        public SqlDbType SqlDbType { get; private set; }
    }
}
