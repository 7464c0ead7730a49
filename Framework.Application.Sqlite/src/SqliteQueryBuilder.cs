using System;
using System.Text;
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	/// <summary>
	/// SQL for SQLite: quoted names, @ parameters, and the new key read with last_insert_rowid().
	/// </summary>
	public sealed class SqliteQueryBuilder : DbQueryBuilder {
		public SqliteQueryBuilder()
			: base(new SqliteNameFormatter(), new DbDataParameterConverter(), "@") {}

		protected override String IdentityText(IDataEntity entity) {
			return ";SELECT last_insert_rowid();";
		}

		/// <summary>
		/// An INTEGER primary key is the rowid, which SQLite fills.
		/// </summary>
		protected override void BuildIdentityColumn(StringBuilder builder, IDataProperty property) {
			builder.Append(property.AutoIncrement ? "INTEGER" : GetTypeString(property.GetTypeInfo()));
		}
	}
}
