/*
 * Builds PostgreSQL delete scripts for a data source, passing PostgreSQL connection-string and
 * query builders to the shared source manipulation base.
 */
using Framework.Application.Data;
using System.Collections.Generic;
using System.Text;

namespace Framework.Application.PostgreSQL
{
    public class PostgreSQLSourceManipulation : DbSourceManipulation
    {
        public PostgreSQLSourceManipulation(IDataSource element, bool keepConnectionAlive) : base(element, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder(), keepConnectionAlive)
        {
        }

        public PostgreSQLSourceManipulation(IDataSource element) : base(element, new PostgreSQLConnectionStringBuilder(), new PostgreSQLQueryBuilder())
        {
        }

        /// <summary>
        /// Joins one semicolon-terminated DELETE FROM per entity into one script, in enumeration
        /// order; two entities A and B give DELETE FROM A;DELETE FROM B; with formatted names, and
        /// no entities give an empty string.
        /// </summary>
        protected override string GetDeleteCommandText(IEnumerable<IDataEntity> entities)
        {
            StringBuilder combinedScript = new StringBuilder();
            foreach (IDataEntity entity in entities)
                combinedScript.AppendFormat("DELETE FROM {0};", Formatter.Names.Format(entity));
            return combinedScript.ToString();
        }
    }
}
