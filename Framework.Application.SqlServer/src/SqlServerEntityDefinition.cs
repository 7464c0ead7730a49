/*
 * Fits the generic entity definition base to SQL Server with its connection string and query
 * builders, and reports that entities can be created.
 */
using System.Data.SqlClient;
using Framework.Application.Data;

namespace Framework.Application.SqlServer
{
    public class SqlServerEntityDefinition : DbEntityDefinition
    {
        public SqlServerEntityDefinition(IDataEntity entity, bool keepConnectionAlive)
            : base(entity, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder(), keepConnectionAlive)
        { }

        /// <summary>
        /// Omits keepConnectionAlive and leaves that setting to the base constructor.
        /// </summary>
        public SqlServerEntityDefinition(IDataEntity entity)
            : base(entity, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        { }

        public override bool CanCreate
        {
            get { return true; }
        }
    }

}
