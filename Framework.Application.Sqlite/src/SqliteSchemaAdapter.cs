/*
 * Gives the base schema adapter SQLite listings: a fixed database list, and a table list read from
 * the database itself.
 */
using System;
using System.Data;

using Framework.Application.Data;
using Framework.Application.Sqlite.Properties;

using FetchQueries = Framework.Application.Sqlite.Properties.Resources;

namespace Framework.Application.Sqlite {
	public sealed class SqliteSchemaAdapter : DbSchemaAdapter {
		public SqliteSchemaAdapter() : base(new SqliteConnectionStringBuilder(), new SqliteNameFormatter()) { }

		/// <summary>
		/// No query is run: the result is always a single row naming "main", with Id 0 and
		/// DateTime.MinValue as its date.
		/// </summary>
		protected override System.Data.DataTable GetDatabases(IConnection connection) {
			return new System.Data.DataTable {
				Columns = { 
					{ "Name", typeof(String) }, 
					{ "Id", typeof(Int16) },
					{ "Date", typeof(DateTime) }
				},
				Rows = { 
					new Object[] { "main", 0, DateTime.MinValue },
				}
			};
		}

		/// <summary>
		/// Runs the stored table-listing query and loads all its rows into a table named Tables;
		/// the connection adapter is disposed once the table is returned.
		/// </summary>
		protected override System.Data.DataTable GetTables(IDataSource database) {
			using(DbConnectionAdapter _conn = GetDbConnection(database)) {
				DataTable _ret = new DataTable("Tables");
				using(var _command = _conn.Connection.CreateCommand()) {
					_command.CommandText = FetchQueries.SQLSourceTables;
					using(var _reader = _command.ExecuteReader()) {
						_ret.Load(_reader);
					}
				}
				return _ret;
			}
		}
	}
}
