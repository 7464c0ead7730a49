/*
 * Binds the generic command execution base to MySQL by giving it new MySQL connection-string and
 * query builders; the two constructors differ only in whether keepConnectionAlive is passed on.
 */
using System.Data.Common;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlCommandExecution : DbCommandExecution
    {
        public MysqlCommandExecution(IDataSource element, bool keepConnectionAlive) 
        : base (element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder(), keepConnectionAlive) { }

        public MysqlCommandExecution(IDataSource element) 
        : base (element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder()) { }
    }
}
