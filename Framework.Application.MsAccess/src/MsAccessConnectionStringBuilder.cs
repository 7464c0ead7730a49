using System;
using System.Data.OleDb;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// The host name is the .accdb or .mdb file, opened through the ACE OLE DB provider; the OLE DB
    /// factory is registered under the provider's invariant.
    /// </summary>
    public class MsAccessConnectionStringBuilder : IConnectionStringBuilder
    {
        #region Public Methods

        public string Build(IConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            OleDbConnectionStringBuilder builder = DbConnectionStringBuilderFactory.Create<OleDbConnectionStringBuilder, OleDbFactory>(
                connection.GetProvider(), () => OleDbFactory.Instance);
            builder.Provider = "Microsoft.ACE.OLEDB.12.0";
            builder.DataSource = connection.HostName;
            if (!string.IsNullOrEmpty(connection.Password))
                builder.Add("Jet OLEDB:Database Password", connection.Password);
            return builder.ConnectionString;
        }

        public string Build(IDataSource source)
        {
            if (source == null)
                throw new ArgumentNullException("source");
            return Build(source.GetConnection());
        }

        #endregion
    }
}
