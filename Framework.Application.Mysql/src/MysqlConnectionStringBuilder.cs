using System;

using Framework.Application.Data;

using MySql.Data.MySqlClient;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Turns connection settings into a MySQL connection string; a data source adds its database.
    /// </summary>
    public class MysqlConnectionStringBuilder : IConnectionStringBuilder
    {
        public string Build(IConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");
            return Create(connection).ConnectionString;
        }

        public string Build(IDataSource source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            MySqlConnectionStringBuilder builder = Create(source.GetConnection());
            builder.Database = source.Identifier;
            return builder.ConnectionString;
        }

        private static MySqlConnectionStringBuilder Create(IConnection connection)
        {
            MySqlConnectionStringBuilder builder = DbConnectionStringBuilderFactory.Create<MySqlConnectionStringBuilder, MySqlClientFactory>(
                connection.GetProvider(), () => MySqlClientFactory.Instance);
            builder.Server = connection.HostName;
            builder.UserID = connection.UserName;
            builder.Password = connection.Password;
            if (connection.ConnectTimeOut > 0)
                builder.ConnectionTimeout = (uint)connection.ConnectTimeOut;
            return builder;
        }
    }
}
