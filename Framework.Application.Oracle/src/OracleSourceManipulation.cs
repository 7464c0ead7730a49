using System.Collections.Generic;
using System.Linq;
using System.Text;
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
    /// <summary>
    /// Provide Oracle database manipulation methods.
    /// </summary>
    public class OracleSourceManipulation : DbSourceManipulation
    {
        /// <summary>
        /// Initiate an Oracle database manipulation.
        /// </summary>
        /// <param name="element">Data source reference.</param>
        /// <param name="keepConnectionAlive">Indicates to keep the connection alive or not.</param>
        public OracleSourceManipulation(IDataSource element, bool keepConnectionAlive)
            : base(element, new ODPConnectionStringBuilder(), new OracleQueryBuilder(), keepConnectionAlive)
        {
        }

        /// <summary>
        /// Initiate an Oracle database manipulation.
        /// </summary>
        /// <param name="element">Data source reference.</param>
        public OracleSourceManipulation(IDataSource element)
            : base(element, new ODPConnectionStringBuilder(), new OracleQueryBuilder())
        {
        }

        /// <summary>
        /// Start the delete query with BEGIN ... END for Oracle.
        /// </summary>
        /// <param name="entities">Entities to build its delete query.</param>
        /// <returns>Return delete query.</returns>
        protected override string GetDeleteCommandText(IEnumerable<IDataEntity> entities)
        {
            // All deletes go into one anonymous PL/SQL block so they run as a single command. Two
            // entities give: BEGIN DELETE FROM "A";DELETE FROM "B"; END;
            StringBuilder queryText = new StringBuilder("BEGIN ");
            // Deletes run in enumeration order. Tables that reference others through foreign keys
            // must come before the tables they reference. With no entities the text is just "BEGIN
            // END;".
            foreach (IDataEntity entity in entities)
            {
                queryText.AppendFormat("DELETE FROM {0};", Formatter.Names.Format(entity));
            }

            // End the queries and return it.
            queryText.Append(" END;");
            return queryText.ToString();
        }
    }
}
