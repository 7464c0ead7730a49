/*
 * Empties every entity of a SQLite source by running one DELETE per entity inside a single
 * transaction.
 */
using System;
using System.Data;

using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.Sqlite {

	public class SqliteSourceManipulation : DbSourceManipulation {
		public SqliteSourceManipulation(IDataSource element, bool keepConnectionAlive)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder(), keepConnectionAlive) { }

		public SqliteSourceManipulation(IDataSource element)
			: base(element, new SqliteConnectionStringBuilder(), new SqliteQueryBuilder()) { }

		public override void Delete() {
			this.Trace(Element, "Truncate {0}", Element.Name);
			
			// All the deletes share one transaction, so if any entity fails, the earlier deletes
			// are rolled back instead of committed.
			StartTransaction();
			try {
				using(IDbCommand _cmd = CreateCommand()) {
					foreach(IDataEntity entity in Element.GetEntities()) {
						_cmd.CommandText = String.Format("DELETE FROM {0};", Formatter.Names.Format(entity));
						_cmd.ExecuteNonQuery();
					}
					CommitTransaction();
				}
			}
			catch (Exception e) {
				// The failure is logged and rolled back, then rethrown so callers still see it;
				// the finally block disposes the transaction whether the deletes succeed or fail.
				this.Error(e, Element, "Truncate {0}", Element.Name);
				RollbackTransaction();
				throw;
			}
			finally {
				DisposeTransaction();
			}
		}
	}
}
