/*
 * Deletes data across a whole data source by sending one batch that empties each of its entities
 * that is not a view, built on the delete hook of DbDataManipulation.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Framework.Application.Data.Properties;

namespace Framework.Application.Data
{
    public abstract class DbSourceManipulation : DbDataManipulation<IDataSource>
    {
        #region Constructor(s)
        public DbSourceManipulation(IDataSource element, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive)
            : base(element, builder, formatter, keepConnectionAlive) 
        { }
        public DbSourceManipulation(IDataSource element, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : base(element, builder, formatter) 
        { }
        #endregion

        #region Utilty & Helper(s)
        protected virtual string GetDeleteCommandText(IEnumerable<IDataEntity> entities)
        {
            // The statements are wrapped in BEGIN and END so the whole batch is one command text.
            // Tables A and B give "BEGIN DELETE FROM A;DELETE FROM B; END", and no entities give
            // "BEGIN  END".
            StringBuilder builder = new StringBuilder("BEGIN ");
            foreach (IDataEntity entity in entities) 
                builder.AppendFormat("DELETE FROM {0};", Formatter.Names.Format(entity));
            builder.Append(" END");
            return builder.ToString();
        }
        #endregion

        #region Overridden
        protected override string  GetDeleteCommandText(IDataSource source)
        {
 	        return this.GetDeleteCommandText(source.GetEntities().Where(e => !e.IsView));
        }
        #endregion
    }
}
