using System;
using Framework.Application.Data;

namespace Framework.Application.Sqlite {
	public class SqliteNameFormatter : DbNameFormatter {
		/// <summary>
		/// Names are double-quoted: order id becomes "order id".
		/// </summary>
		protected override String Format(String str) {
			return String.Format("\"{0}\"", str);
		}
	}
}
