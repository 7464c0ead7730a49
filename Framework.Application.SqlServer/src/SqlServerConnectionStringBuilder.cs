/*
 * Builds SQL Server connection strings either for a server alone or for a data source, whose
 * Identifier becomes the database name. Both overloads get a SqlConnectionStringBuilder from
 * DbConnectionStringBuilderFactory, passing the connection's provider and a delegate that returns
 * SqlClientFactory.Instance. They then apply the same rules: a null or empty user name selects
 * Windows integrated security, otherwise the user name and password are used, and the timeout is
 * set only when it is positive.
 */
using Framework.Application.Data;
using System;
using System.Data.SqlClient;

namespace Framework.Application.SqlServer
{
    public class SqlServerConnectionStringBuilder : IConnectionStringBuilder
    {
        #region Public members

        public string Build(IConnection connection)
        {
            if(connection == null)
                throw new ArgumentNullException("connection");

            // Create connection string builder
            SqlConnectionStringBuilder builder = DbConnectionStringBuilderFactory
                .Create<SqlConnectionStringBuilder, SqlClientFactory>(connection.GetProvider(),
                                                                      () => SqlClientFactory.Instance);

            // Create server connection string
            builder.DataSource = connection.HostName;

            // -> Authentication
            if(String.IsNullOrEmpty(connection.UserName))
            {
                // With integrated security the connection's password is not copied, even if one is
                // set.
                builder.IntegratedSecurity = true;
            }
            else
            {
                // Set explicitly to false rather than left at whatever value the builder already
                // holds.
                builder.IntegratedSecurity = false;
                builder.UserID = connection.UserName;
                builder.Password = connection.Password;
            }

            // -> Connection timeout
            if(connection.ConnectTimeOut > 0)
                builder.ConnectTimeout = connection.ConnectTimeOut;

            return builder.ConnectionString;
        }

        /// <summary>
        /// Takes the same steps as Build(IConnection) and also sets InitialCatalog; the cast to
        /// IDataElement throws InvalidCastException for a source that does not implement it.
        /// </summary>
        public string Build(IDataSource source)
        {
            if(source == null)
                throw new ArgumentNullException("source");

            // The result is used without a null check, so the source must supply a connection.
            IConnection connection = source.GetConnection();

            // Create connection string builder
            SqlConnectionStringBuilder builder = DbConnectionStringBuilderFactory
                .Create<SqlConnectionStringBuilder, SqlClientFactory>(connection.GetProvider(),
                                                                      () => SqlClientFactory.Instance);

            // Create source connection string
            // -> Server
            builder.DataSource = connection.HostName;

            // -> Database name
            builder.InitialCatalog = ((IDataElement)source).Identifier;

            // -> Authentication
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

            // -> Connection timeout
            if(connection.ConnectTimeOut > 0)
                builder.ConnectTimeout = connection.ConnectTimeOut;

            return builder.ConnectionString;
        }
        #endregion
    }
}
