/*
 * Adds deletion on top of DbDataTransaction. DbDataManipulation turns its element into delete
 * command text through an abstract hook and runs that text through the inherited Execute with a
 * resource message. DbEntityManipulation supplies the text for a single entity.
 */
using System;
using Framework.Application.Data.Properties;

namespace Framework.Application.Data
{
    public abstract class DbDataManipulation<T> : DbDataTransaction<T>, IDataManipulation 
        where T : IDataSourceElement
    {
        protected abstract string GetDeleteCommandText(T element);

        #region Constructor(s)
        protected DbDataManipulation(T element, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive)
            : base(element, builder, formatter, keepConnectionAlive)
        { }
        /// <summary>
        /// Without an explicit flag, the connection is kept alive: this passes true to the fuller
        /// constructor.
        /// </summary>
        protected DbDataManipulation(T element, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : this(element, builder, formatter, true)
        { }
        #endregion

        #region IDataManipulation Members
        /// <summary>
        /// Deletion is allowed unless a subclass overrides this.
        /// </summary>
        public virtual bool CanDelete
        {
            get { return true; }
        }
        public virtual void Delete()
        {
            Execute(GetDeleteCommandText(Element), Resources.DbDataManipulationDelete);
        }
        #endregion
    }
    public class DbEntityManipulation : DbDataManipulation<IDataEntity>
    {
        #region Constructor(s)
        protected DbEntityManipulation(IDataEntity element, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive)
            : base(element, builder, formatter, keepConnectionAlive) 
        { }
        protected DbEntityManipulation(IDataEntity element, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : base(element, builder, formatter) 
        { }
        #endregion

        #region Overridden
        protected override string GetDeleteCommandText(IDataEntity entity)
        {
            // Removes every row but keeps the table; an entity the names formatter renders as
            // Orders gives "DELETE FROM Orders;".
            return String.Format("DELETE FROM {0};", Formatter.Names.Format(entity));
        }
        #endregion
    }
}
