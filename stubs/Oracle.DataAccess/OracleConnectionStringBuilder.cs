// Stand-in for Oracle.DataAccess (not served here): keeps the connection string keys.
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource
        {
            get { return Get("Data Source"); }
            set { this["Data Source"] = value; }
        }

        public string UserID
        {
            get { return Get("User Id"); }
            set { this["User Id"] = value; }
        }

        public string Password
        {
            get { return Get("Password"); }
            set { this["Password"] = value; }
        }

        private string Get(string key)
        {
            object value;
            return TryGetValue(key, out value) ? (string)value : string.Empty;
        }
    }
}
