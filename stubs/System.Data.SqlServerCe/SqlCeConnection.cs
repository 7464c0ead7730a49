// Stand-in for System.Data.SqlServerCe (not served here): a connection that can never be opened.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : DbConnection
    {
        internal const string NoEngine =
            "No SQL Server Compact engine here: System.Data.SqlServerCe is a stand-in and cannot open a database.";

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return string.Empty; }
        }

        public override string ServerVersion
        {
            get { throw new InvalidOperationException(NoEngine); }
        }

        public override ConnectionState State
        {
            get { return ConnectionState.Closed; }
        }

        public override void Open()
        {
            throw new InvalidOperationException(NoEngine);
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new InvalidOperationException(NoEngine);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new InvalidOperationException(NoEngine);
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new InvalidOperationException(NoEngine);
        }
    }
}
