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
        /// Builds one script for the entity: the table truncated. Its associations are its own
        /// foreign keys to other tables, which do not stop a TRUNCATE, so none is disabled.
        /// </summary>
        protected override string GetDeleteCommandText(IDataEntity entity)
        {
            StringBuilder combinedScript = new StringBuilder();
            combinedScript.AppendFormat("TRUNCATE TABLE {0};", Formatter.Names.Format(entity));
            // return the script
            return combinedScript.ToString();
        }
    }
}
