/*
 * Entity schema definition for SQLite: it passes SQLite connection-string and query builders to
 * the base and reports that entities can be created.
 */
using System;
using Framework.Application.Data;
using Framework.Application.Sqlite.Properties;

namespace Framework.Application.Sqlite {
	public class SqliteEntityDefinition : DbEntityDefinition {
		public SqliteEntityDefinition(IDataEntity entity, bool keepConnectionAlive)
			: base(entity, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder(), keepConnectionAlive) {}

		public SqliteEntityDefinition(IDataEntity entity)
			: base(entity, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder()) {}

		/// <summary>
		/// Always true, so creation is offered for every entity.
		/// </summary>
		public override Boolean CanCreate {
			get {
				return true;
			}
		}
	}
}
