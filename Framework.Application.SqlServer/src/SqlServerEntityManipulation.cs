/*
 * Fits the generic entity manipulation base to SQL Server by passing SQL Server connection string
 * and query builders. The two constructors differ only in whether keepConnectionAlive is given.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.Sqlserver.Properties;

namespace Framework.Application.SqlServer
{
    public class SqlServerEntityManipulation : DbEntityManipulation
    {
        public SqlServerEntityManipulation(IDataEntity element, bool keepConnectionAlive)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder(), keepConnectionAlive)
        { }

        /// <summary>
        /// Without the flag, the base constructor decides whether the connection is kept alive.
        /// </summary>
        public SqlServerEntityManipulation(IDataEntity element)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        { }
    }

}
