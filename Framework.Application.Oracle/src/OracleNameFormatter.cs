/*
 * Quotes names for Oracle in upper case, so orders becomes "ORDERS".
 */
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public partial class OracleNameFormatter : DbNameFormatter
	{
		protected override string Format(string str)
		{
			return string.Format("\"{0}\"", str.ToUpperInvariant());
		}
	}
}
