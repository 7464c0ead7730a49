using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	/// <summary>
	/// Implements a SQL query builder designed for Oracle databases.
	/// </summary>
	public sealed class OracleQueryBuilder : DbQueryBuilder
	{
		/// <summary>
		/// Defines the string that identifies a SQL parameter for Oracle.
		/// </summary>
		public const string OracleSQLParameterToken = ":";

		/// <summary>
		/// Initializes the instance of OracleQueryBuilder.
		/// </summary>
		public OracleQueryBuilder()
			: base(new OracleNameFormatter(), new OracleDataParameterConverter(), OracleSQLParameterToken)
		{
		}

		protected override string IdentityText(IDataEntity entity)
		{
			return string.Empty;
		}
	}
}
