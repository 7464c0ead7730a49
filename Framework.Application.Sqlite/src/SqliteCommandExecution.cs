/*
 * SQLite command executor: hands the shared base the SQLite connection-string builder and query
 * builder, optionally with the keep-connection-alive flag.
 */
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	public class SqliteCommandExecution : DbCommandExecution {
		public SqliteCommandExecution(IDataSource element, bool keepConnectionAlive)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder(), keepConnectionAlive) {}
		
		public SqliteCommandExecution(IDataSource element)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder()) {}
	}
}
