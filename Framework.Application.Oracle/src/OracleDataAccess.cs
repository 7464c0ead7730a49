/*
 * Oracle data access: the common base wired with ODP.NET connection strings and Oracle queries.
 */
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public class OracleDataAccess : DbDataAccess
	{
		public OracleDataAccess(IDataEntity entity) 
			: base(entity, new ODPConnectionStringBuilder(), new OracleQueryBuilder())
		{

		}
	}
}
