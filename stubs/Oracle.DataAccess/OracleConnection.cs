// Stand-in for Oracle.DataAccess (not served here): a connection that can never be opened.
using System;
using System.Data;
using System.Data.Common;

namespace Oracle.DataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        private const string NoClient =
            "No Oracle client here: Oracle.DataAccess is a stand-in and cannot open a connection.";

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return new OracleConnectionStringBuilder { ConnectionString = ConnectionString }.DataSource; }
        }

        public override string ServerVersion
        {
            get { throw new InvalidOperationException(NoClient); }
        }

        public override ConnectionState State
        {
            get { return ConnectionState.Closed; }
        }

        public override void Open()
        {
            throw new InvalidOperationException(NoClient);
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new InvalidOperationException(NoClient);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new InvalidOperationException(NoClient);
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new InvalidOperationException(NoClient);
        }
    }
}
