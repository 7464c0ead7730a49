/*
 * Entity data access for SQLite, built on the base with SQLite connection-string and query
 * builders.
 */
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	public class SqliteDataAccess : DbDataAccess {
		public SqliteDataAccess(IDataEntity entity)
			: base(entity, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder()) {}
	}
}
