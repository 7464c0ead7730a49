using Framework.Application.Data;
using System;
using System.Data.SqlClient;

namespace Framework.Application.SqlServer
{
    /// <summary>
    /// Connection strings for a database file (HostName) attached to the local engine that the
    /// connection's "ServerType" key names.
    /// </summary>
    public class LocalDbConnectionStringBuilder : IConnectionStringBuilder
    {
        public const string ServerType = "ServerType";

        public string Build(IConnection connection)
        {
            if(connection == null)
                throw new ArgumentNullException("connection");

            return Create(connection).ConnectionString;
        }

        /// <summary>
        /// The source's Identifier names the attached database.
        /// </summary>
        public string Build(IDataSource source)
        {
            if(source == null)
                throw new ArgumentNullException("source");

            SqlConnectionStringBuilder builder = Create(source.GetConnection());
            builder.InitialCatalog = ((IDataElement)source).Identifier;
            return builder.ConnectionString;
        }

        private static SqlConnectionStringBuilder Create(IConnection connection)
        {
            SqlConnectionStringBuilder builder = DbConnectionStringBuilderFactory
                .Create<SqlConnectionStringBuilder, SqlClientFactory>(connection.GetProvider(),
                                                                      () => SqlClientFactory.Instance);

            builder.DataSource = (SqlServerType)connection.GetKey<Int32>(ServerType) == SqlServerType.SqlExpress
                ? @".\SQLEXPRESS" : @"(LocalDB)\MSSQLLocalDB";
            builder.AttachDBFilename = connection.HostName;

            if(String.IsNullOrEmpty(connection.UserName))
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = connection.UserName;
                builder.Password = connection.Password;
            }

            if(connection.ConnectTimeOut > 0)
                builder.ConnectTimeout = connection.ConnectTimeOut;

            return builder;
        }
    }
}
