/*
 * Reads one page of an entity's rows for a data view, using SQLite's LIMIT offset,count form.
 */
using System;

using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	public sealed class SqliteDataViewAdapter : DbDataViewAdapter {
		public SqliteDataViewAdapter(IDataEntity entity) : base(entity, new SqliteConnectionStringBuilder(), new SqliteNameFormatter()) { }

		/// <summary>
		/// start is 1-based but the SQLite offset is 0-based, so start 1 with limit 50 gives LIMIT
		/// 0,50.
		/// </summary>
		protected override String GetSelectQuery(IDataEntity entity, Int32 start, Int32 limit) {
			return String.Format(
				"SELECT * FROM {0} LIMIT {2},{1}",
				Formatter.Format(entity), limit, start - 1);
		}

	}
}
