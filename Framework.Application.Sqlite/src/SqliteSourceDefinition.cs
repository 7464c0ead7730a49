/*
 * Source-level schema definition for SQLite that reports creation as supported and builds create
 * commands for the source's entities.
 */
using System;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.Sqlite.Properties;

namespace Framework.Application.Sqlite {
	public class SqliteSourceDefinition : DbSourceDefinition {

		public SqliteSourceDefinition(IDataSource element)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder()) {}

		public override Boolean CanCreate {
			get {
				return true;
			}
		}

		/// <summary>
		/// Views are filtered out, so only entities that are not views get create commands; the
		/// resource string labels the run.
		/// </summary>
		public override void Create() {
			this.Execute(
				GetCreateCommandList(Element.GetEntities().Where(e => !e.IsView)),
				Resources.DbDataDefinitionCreate);
		}
	}
}
