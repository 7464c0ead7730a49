/*
 * Oracle entity definition wired with ODP.NET connection strings and the Oracle query builder.
 * keepConnectionAlive is either passed through or left to the base default, and CanCreate always
 * reports true.
 */
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public class OracleEntityDefinition : DbEntityDefinition
	{
		public OracleEntityDefinition(IDataEntity entity, bool keepConnectionAlive)
			: base(entity, new ODPConnectionStringBuilder(), new OracleQueryBuilder(), keepConnectionAlive)
		{

		}

		public OracleEntityDefinition(IDataEntity entity)
			: base(entity, new ODPConnectionStringBuilder(), new OracleQueryBuilder())
		{

		}

		public override bool CanCreate
		{
			get{ return true; }
		}
	}
}
