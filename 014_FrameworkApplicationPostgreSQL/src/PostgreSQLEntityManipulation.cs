using Framework.Application.Data;
using System.Linq;
using System.Text;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLEntityManipulation : DbEntityManipulation
    {
        public PostgreSQLEntityManipulation(IDataEntity element, bool keepConnectionAlive) : base(element, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder(), keepConnectionAlive)  { }
        public PostgreSQLEntityManipulation(IDataEntity element) : base(element, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder()) { }

        /// <summary>
        /// Builds one script for the entity: constraints for each association are disabled, the
        /// table truncated, then the same constraints re-enabled in the same order.
        /// </summary>
        protected override string GetDeleteCommandText(IDataEntity entity)
        {
            StringBuilder combinedScript = new StringBuilder();
            // With no associations the script is only the truncate.
            foreach (IDataAssociation association in entity.GetAssociations())
            {
                combinedScript.AppendFormat("ALTER TABLE {0} DISABLE CONSTRAINT {1};", Formatter.Names.Format(entity), association.Identifier);
            }
            combinedScript.AppendFormat("TRUNCATE TABLE {0};", Formatter.Names.Format(entity));
            foreach (IDataAssociation association in entity.GetAssociations())
            {
                combinedScript.AppendFormat("ALTER TABLE {0} ENABLE CONSTRAINT {1};", Formatter.Names.Format(entity), association.Identifier);
            }
            // return the script
            return combinedScript.ToString();
        }
    }
}
