/*
 * Produces ODP.NET connection strings from the framework's connection settings. A data source is
 * first resolved to its connection. An OracleConnectionStringBuilder is then filled with the host
 * and either integrated security or user credentials.
 */
using System;
using Framework.Application.Data;
using Oracle.DataAccess.Client;

namespace Framework.Application.Oracle
{
	public class ODPConnectionStringBuilder : IConnectionStringBuilder
	{
		public string Build(IConnection connection)
		{
			if(connection == null)
				throw new ArgumentNullException("connection");

			OracleConnectionStringBuilder sb = DbConnectionStringBuilderFactory.Create<OracleConnectionStringBuilder, OracleClientFactory>(
				connection.GetProvider(), () => { return OracleClientFactory.Instance; });
			sb.DataSource = connection.HostName;
			// A null or empty user name selects integrated security; otherwise the user name and
			// password are written.
			if(string.IsNullOrEmpty(connection.UserName))
			{
				sb.Add("Integrated Security", true);
			}
			else
			{
				sb.UserID   = connection.UserName;
				sb.Password = connection.Password;
			}
			return sb.ConnectionString;
		}

		public string Build(IDataSource source)
		{
			if(source == null)
				throw new ArgumentNullException("source");
			return Build(source.GetConnection());
		}
	}
}
