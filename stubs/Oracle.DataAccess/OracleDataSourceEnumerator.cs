// Stand-in for Oracle.DataAccess (not served here): with no Oracle client, no data source is known.
using System.Data;
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleDataSourceEnumerator : DbDataSourceEnumerator
    {
        public override DataTable GetDataSources()
        {
            var table = new DataTable("DataSources");
            foreach (var name in new[] { "InstanceName", "ServerName", "ServiceName", "Protocol", "Port" })
            {
                table.Columns.Add(name, typeof(string));
            }
            return table;
        }
    }
}
