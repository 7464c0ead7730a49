// Stand-in for Oracle.DataAccess (not served here): no Oracle client exists on this machine.
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleClientFactory : DbProviderFactory
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        public override bool CanCreateDataSourceEnumerator
        {
            get { return true; }
        }

        public override DbConnection CreateConnection()
        {
            return new OracleConnection();
        }

        public override DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            return new OracleConnectionStringBuilder();
        }

        public override DbParameter CreateParameter()
        {
            return new OracleParameter();
        }

        public override DbDataSourceEnumerator CreateDataSourceEnumerator()
        {
            return new OracleDataSourceEnumerator();
        }
    }
}
