/*
 * Gives the generic entity manipulation base MySQL builders and replaces its delete command text
 * with a truncate of the one table.
 */
using System.Data.Common;
using System.Text;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlEntityManipulation : DbEntityManipulation
    {
        public MysqlEntityManipulation(IDataEntity element, bool keepConnectionAlive) 
            : base(element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder(), keepConnectionAlive) { }
        
        public MysqlEntityManipulation(IDataEntity element) 
            : base(element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder()) { }

        protected override string GetDeleteCommandText(IDataEntity entity)
        {
            StringBuilder builder = new StringBuilder();
            // Foreign key checks are switched off so TRUNCATE is not refused on a table that
            // others reference. They are switched back on as the last statement of the same
            // semicolon-joined batch.
            builder.Append("SET FOREIGN_KEY_CHECKS=0;");
            builder.AppendFormat("TRUNCATE TABLE {0};", Formatter.Names.Format(entity));
            builder.Append("SET FOREIGN_KEY_CHECKS=1;");
            return builder.ToString();
        }
    }
}
