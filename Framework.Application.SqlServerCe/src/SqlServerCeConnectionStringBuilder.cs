namespace Framework.Application.SqlServerCe
{
    using System;
    using System.Data.Common;
    using System.Data.SqlServerCe;
    using Framework.Application.Data;

    /// <summary>
    /// The host name is the database file. The SQL Server Compact factory is registered under the
    /// provider's invariant, so connections to the file can be made from it.
    /// </summary>
    public class SqlServerCeConnectionStringBuilder : IConnectionStringBuilder
    {
        public string Build(IConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            DbProviderFactoryLocator.Instance.ResolveOrRegister(connection.GetProvider().Invariant, () => SqlCeProviderFactory.Instance);
            var builder = new DbConnectionStringBuilder { { "Data Source", connection.HostName } };
            if (!string.IsNullOrEmpty(connection.Password))
            {
                builder.Add("Password", connection.Password);
            }

            return builder.ConnectionString;
        }

        public string Build(IDataSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            return this.Build(source.GetConnection());
        }
    } // SqlServerCeConnectionStringBuilder
} // Framework.Application.SqlServerCe
