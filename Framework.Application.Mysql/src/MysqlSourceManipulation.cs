/*
 * Gives the generic source manipulation base MySQL builders and replaces its delete command text
 * with one batch that truncates every given table.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

using Framework.Application.Data;

namespace Framework.Application.Mysql
{
    public class MysqlSourceManipulation : DbSourceManipulation
    {
        public MysqlSourceManipulation(IDataSource element, bool keepConnectionAlive) 
            : base(element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder(), keepConnectionAlive) { }

        public MysqlSourceManipulation(IDataSource element) 
            : base(element, new MysqlConnectionStringBuilder(), new MysqlQueryBuilder()) { }

        protected override string GetDeleteCommandText(IEnumerable<IDataEntity> entities)
        {
            StringBuilder builder = new StringBuilder();
            // Checks stay off for the whole loop, so the tables can be truncated in any order
            // whatever foreign keys link them. An empty sequence yields only the two SET
            // statements.
            builder.Append("SET FOREIGN_KEY_CHECKS=0;");
            foreach (IDataEntity entity in entities)
                builder.AppendFormat("TRUNCATE TABLE {0};", Formatter.Names.Format(entity));
            builder.Append("SET FOREIGN_KEY_CHECKS=1;");
            return builder.ToString();
        }
    }
}
