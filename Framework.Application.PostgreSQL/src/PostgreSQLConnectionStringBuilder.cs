using System;
using Framework.Application.Data;
using Npgsql;

namespace Framework.Application.PostgreSQL
{
    /// <summary>
    /// Turns connection settings into an Npgsql connection string. A bare connection opens the
    /// postgres maintenance database; a data source opens its own database.
    /// </summary>
    public class PostgreSQLConnectionStringBuilder : IConnectionStringBuilder
    {
        public string Build(IConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");
            return Create(connection, "postgres");
        }

        public string Build(IDataSource source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            return Create(source.GetConnection(), source.Identifier);
        }

        private static string Create(IConnection connection, string database)
        {
            var builder = DbConnectionStringBuilderFactory.Create<NpgsqlConnectionStringBuilder, NpgsqlFactory>(
                connection.GetProvider(), () => NpgsqlFactory.Instance);
            builder.Host = connection.HostName;
            builder.Username = connection.UserName;
            builder.Password = connection.Password;
            builder.Database = database;
            if (connection.ConnectTimeOut > 0)
                builder.Timeout = connection.ConnectTimeOut;
            return builder.ConnectionString;
        }
    }
}
