/*
 * Reads rows of one data entity into a DataView. Select builds a query for the entity and opens a
 * DataTableAdapter against the entity's own data source, using that source's provider invariant
 * and a connection string from Builder. It then wraps the resulting table in a view. Subclasses
 * can replace both the query text and the way the adapter is created.
 */
using System;
using System.Data;

using Framework.Application.Data.Properties;

namespace Framework.Application.Data
{
    public abstract class DbDataViewAdapter : IDataViewAdapter
    {
        #region Properties
        private readonly IDataEntity _Entity;

        protected IDataEntity Entity
        {
            get { return _Entity; }
        }

        private readonly INameFormatter _Formatter;

        public INameFormatter Formatter
        {
            get { return _Formatter; }
        }

        private readonly IConnectionStringBuilder _Builder;

        protected IConnectionStringBuilder Builder
        {
            get { return _Builder; }
        }
        #endregion

        #region Constructor(s)
        protected DbDataViewAdapter(IDataEntity entity, IConnectionStringBuilder builder, INameFormatter formatter)
        {
            this._Entity = entity;
            this._Builder = builder;
            this._Formatter = formatter;
        }
        #endregion

        #region Utility & Helper(s)
        protected virtual Framework.Integration.Data.DataTableAdapter Create(IDataSource source)
        {
            string connectionString = Builder.Build(source);
            return new Framework.Integration.Data.DataTableAdapter(source.GetConnection().GetProvider().Invariant, connectionString);
        }

        protected virtual string GetSelectQuery(IDataEntity entity, int start, int limit)
        {
            // For example, a limit of 50 and an entity the formatter renders as Orders give
            // "SELECT TOP 50 * FROM Orders".
            return String.Format("SELECT TOP {0} * FROM {1}", limit, Formatter.Format(entity));
        }
        #endregion

        #region IDataViewAdapter Members
        public DataView Select(int start, int limit)
        {
            string query = GetSelectQuery(Entity, start, limit);
            // Each call builds a new connection string and a new adapter from the entity's current
            // data source.
            return Create(Entity.GetDataSource())
                .Execute(query)
                .AsDataView();
        }
        #endregion
    }
}
