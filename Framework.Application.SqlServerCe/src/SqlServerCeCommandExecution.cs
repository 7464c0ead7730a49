/*
 * Binds the generic command execution to SQL Server Compact by giving the base class a new
 * connection string builder and query builder for each instance.
 */
namespace Framework.Application.SqlServerCe
{
    using Framework.Application.Data;

    public class SqlServerCeCommandExecution : DbCommandExecution
    {
        /// <summary>
        /// Lets the caller set whether the base keeps its connection open; the other overload
        /// leaves that to the base class.
        /// </summary>
        public SqlServerCeCommandExecution(IDataSource element, bool keepConnectionAlive)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder(), keepConnectionAlive)
        {
        }

        public SqlServerCeCommandExecution(IDataSource element)
            : base(element, new SqlServerCeConnectionStringBuilder(), new SqlServerCeQueryBuilder())
        {
        }
    } // SqlServerCeCommandExecution
} // Framework.Application.SqlServerCe
