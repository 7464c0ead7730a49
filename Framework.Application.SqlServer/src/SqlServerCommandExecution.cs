/*
 * Fits the generic command execution base to SQL Server by giving it a SQL Server connection
 * string builder and query builder. The two constructors differ only in whether
 * keepConnectionAlive is passed.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.Sqlserver.Properties;

namespace Framework.Application.SqlServer
{
    public class SqlServerCommandExecution : DbCommandExecution
    {
        public SqlServerCommandExecution(IDataSource element, bool keepConnectionAlive)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder(), keepConnectionAlive)
        { }

        /// <summary>
        /// Leaves the keep-alive setting to the base constructor's default.
        /// </summary>
        public SqlServerCommandExecution(IDataSource element)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        { }
    }

}
