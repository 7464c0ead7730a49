/*
 * Oracle entity manipulation whose delete command empties a table with one PL/SQL block instead of
 * a DELETE statement.
 */
using System.Text;
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
	public class OracleEntityManipulation : DbEntityManipulation
	{
		public OracleEntityManipulation(IDataEntity element, bool keepConnectionAlive) 
			: base(element, new ODPConnectionStringBuilder(), new OracleQueryBuilder(), keepConnectionAlive)
		{

		}

		public OracleEntityManipulation(IDataEntity element)
			: base(element, new ODPConnectionStringBuilder(), new OracleQueryBuilder())
		{
		}

		protected override string GetDeleteCommandText(IDataEntity entity)
		{
			// TRUNCATE and ALTER TABLE are DDL, so inside the BEGIN...END block each one runs
			// through EXECUTE IMMEDIATE. Each association's constraint is disabled before the
			// truncate and re-enabled after it, in the same order. With no associations, the block
			// holds only the truncate.
			StringBuilder buffer = new StringBuilder("BEGIN ");
			foreach(IDataAssociation association in entity.GetAssociations())
			{
				buffer.AppendFormat("EXECUTE IMMEDIATE 'ALTER TABLE {0} DISABLE CONSTRAINT {1}';", Formatter.Names.Format(entity), association.Identifier);
			}

			buffer.AppendFormat("EXECUTE IMMEDIATE 'TRUNCATE TABLE {0}';", Formatter.Names.Format(entity));

			foreach(IDataAssociation association in entity.GetAssociations())
			{
				buffer.AppendFormat("EXECUTE IMMEDIATE 'ALTER TABLE {0} ENABLE CONSTRAINT {1}';", Formatter.Names.Format(entity), association.Identifier);
			}
			buffer.Append(" END;");
			return buffer.ToString();
		}
	}
}
