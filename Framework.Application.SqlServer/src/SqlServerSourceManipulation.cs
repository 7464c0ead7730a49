/*
 * Fits the generic source manipulation base to SQL Server by supplying SQL Server connection
 * string and query builders. The constructors differ only in whether keepConnectionAlive is passed
 * on.
 */
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Application.Sqlserver.Properties;

namespace Framework.Application.SqlServer
{
    public class SqlServerSourceManipulation : DbSourceManipulation
    {
        public SqlServerSourceManipulation(IDataSource element, bool keepConnectionAlive)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder(), keepConnectionAlive)
        { }

        /// <summary>
        /// Without the flag, the base constructor chooses whether the connection stays open.
        /// </summary>
        public SqlServerSourceManipulation(IDataSource element)
            : base(element, new SqlServerConnectionStringBuilder(), new SqlServerQueryBuilder())
        { }
    }

}
