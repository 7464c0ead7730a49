using System;
using System.Data.Common;
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	/// <summary>
	/// The host name is the database file. The builder comes from the factory registered under the
	/// provider's invariant, so any SQLite provider serves.
	/// </summary>
	public class SqliteConnectionStringBuilder : IConnectionStringBuilder {
		public String Build(IConnection connection) {
			if(connection == null)
				throw new ArgumentNullException("connection");
			DbConnectionStringBuilder builder = DbProviderFactoryLocator.Instance.Resolve(connection.GetProvider().Invariant).CreateConnectionStringBuilder();
			builder["Data Source"] = connection.HostName;
			if(!String.IsNullOrEmpty(connection.Password))
				builder["Password"] = connection.Password;
			return builder.ConnectionString;
		}

		public String Build(IDataSource source) {
			if(source == null)
				throw new ArgumentNullException("source");
			return Build(source.GetConnection());
		}
	}
}
