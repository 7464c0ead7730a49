/*
 * Carries out entity-level data changes on SQL Server Compact by handing the base class a
 * connection string builder and a query builder.
 */
namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public class SqlServerCeEntityManipulation : DbEntityManipulation
    {
        /// <summary>
        /// The flag is passed through unchanged; the single-argument overload omits it.
        /// </summary>
        public SqlServerCeEntityManipulation(IDataEntity element, bool keepConnectionAlive)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder(), keepConnectionAlive)
        {
        }

        public SqlServerCeEntityManipulation(IDataEntity element)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }
    } // SqlServerCeEntityManipulation
} // Framework.Application.SqlServerCe
