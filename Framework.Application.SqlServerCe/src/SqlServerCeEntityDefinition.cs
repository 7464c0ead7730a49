/*
 * Defines single entities on SQL Server Compact by giving the base class its connection string and
 * query builders, optionally with the keep-alive flag.
 */
namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public class SqlServerCeEntityDefinition : DbEntityDefinition
    {
        public SqlServerCeEntityDefinition(IDataEntity entity, bool keepConnectionAlive)
            : base(entity, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder(), keepConnectionAlive)
        {
        }

        public SqlServerCeEntityDefinition(IDataEntity entity)
            : base(entity, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }

        /// <summary>
        /// Always true, so callers checking this flag treat entity creation as supported on this
        /// provider.
        /// </summary>
        public override bool CanCreate
        {
            get { return true; }
        }
    } // SqlServerCeEntityDefinition
} // Framework.Application.SqlServerCe
