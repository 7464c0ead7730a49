/*
 * Hands out opened connections wrapped in DbConnectionAdapter. The provider factory is resolved by
 * name once, in the constructor. Each Create then either borrows the connection of the current
 * DbConnectionScope, so code inside one scope shares a connection, or makes, configures and opens
 * a new one. Errors while getting the connection are logged with the provider type name and
 * rethrown.
 */
using System;
using System.Data.Common;

using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Integration.Data
{
    public sealed class DbConnectionFactory : IDbConnectionFactory
    {
        #region Properties
        private readonly DbProviderFactory _Provider;

        public DbProviderFactory Provider
        {
            get { return _Provider; }
        }

        private readonly String _ConnectionString;

        public string ConnectionString
        {
            get { return _ConnectionString; }
        }
        #endregion

        #region Constructor(s)
        public DbConnectionFactory(string providerName, string connectionString)
        {
            _Provider = DbProviderFactoryLocator.Instance.Resolve(providerName);
            _ConnectionString = connectionString;
        }
        #endregion

        #region IDbConnectionFactory Members

        public DbConnectionAdapter Create()
        {
            try
            {
                DbConnection connection;
                if (DbConnectionScope.Current != null)
                {
                    connection = DbConnectionScope.Current.GetConnection(Provider, ConnectionString);
                }
                else
                {
                    connection = Provider.CreateConnection();
                    connection.ConnectionString = ConnectionString;
                    // Opened here, so every adapter returned is ready for commands without a
                    // further Open call.
                    connection.Open();
                }
                return new DbConnectionAdapter(connection);
            }
            catch (Exception ex)
            {
                this.Fatal(ex, null, "DbConnection Creation : {0}", Provider.GetType().Name);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }
        #endregion
    }
}
