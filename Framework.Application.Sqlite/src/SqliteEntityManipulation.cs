/*
 * Row manipulation for one entity on SQLite; the base gets the SQLite builders and, optionally,
 * the keep-connection-alive flag.
 */
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	public class SqliteEntityManipulation : DbEntityManipulation {
		public SqliteEntityManipulation(IDataEntity element, bool keepConnectionAlive)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder(), keepConnectionAlive) {}
		
		public SqliteEntityManipulation(IDataEntity element)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder()) {}
	}
}
