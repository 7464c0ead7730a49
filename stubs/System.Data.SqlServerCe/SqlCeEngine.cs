// Stand-in for System.Data.SqlServerCe (not served here): cannot create a database file.
namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString)
        {
        }

        public void CreateDatabase()
        {
            throw new InvalidOperationException(SqlCeConnection.NoEngine);
        }

        public void Dispose()
        {
        }
    }
}
