/*
 * Gives each thread a stack of transaction scopes, each owning its own DataSet. That DataSet holds
 * one DataTable per entity, built from the entity's properties the first time it is asked for.
 * Construction makes the scope current, and Dispose restores the nearest earlier scope that is not
 * disposed. The static GetDataTable always works on the current scope, so nested scopes see
 * separate tables.
 */
using System;
using System.Data;
using System.Linq;
using Framework.Application.Infrastructure;

namespace Framework.Application.Data
{
    public class DataSetTransactionScope : ITransactionScope
    {
        private readonly DataSet _DataSet;
        [ThreadStatic]
        // The current DataSetTransactionScope.
        private static DataSetTransactionScope __CurrentScope;

        public static DataSetTransactionScope Current
        {
            get
            {
                return __CurrentScope;
            }
        }

        // The prior scope in the chain of DataSetTransactionScopes.
        private DataSetTransactionScope PriorScope { get; set; }

        public DataSet DataSet
        {
            get
            {
                return _DataSet;
            }
        }

        private bool Disposed { get; set; }

        private bool Ended { get; set; }

        public DataSetTransactionScope()
        {
            this.PriorScope = __CurrentScope;
            __CurrentScope = this;

            _DataSet = new DataSet();
        }

        public static DataTable GetDataTable(IDataEntity entity)
        {
            // A scope must be open on this thread; otherwise __CurrentScope is null and this
            // throws.
            return __CurrentScope.GetScopeDataTable(entity);
        }

        private DataTable GetScopeDataTable(IDataEntity entity)
        {
            // Tables are keyed by the entity's Identifier, so a second call for the same entity
            // returns the same table along with any rows already added.
            DataTable table = DataSet.Tables.Cast<DataTable>()
                .SingleOrDefault(t => t.TableName == entity.Identifier);

            if (table == null)
            {
                table = this.Create(entity);

                DataSet.Tables.Add(table);
            }

            return table;
        }

        private DataTable Create(IDataEntity entity)
        {
            DataTable table = new DataTable(entity.Identifier);

            foreach (IDataProperty property in entity.GetProperties())
            {
                table.Columns.Add(Create(table.Columns, property));
            }
            
            return table;
        }

        private DataColumn Create(DataColumnCollection columns, IDataProperty property)
        {
            // Columns are named after the property Name. A property whose Name an earlier column
            // already uses falls back to its Identifier, so two properties named Id give a column
            // Id and a column named by the second one's Identifier.
            if (columns.OfType<DataColumn>().Count(c => c.ColumnName == property.Name) == 0)
            {
                return new DataColumn(property.Name, property.PropertyType);
            }
            else
            {
                return new DataColumn(property.Identifier, property.PropertyType);
            }
        }

        /// <summary>
        /// Does no work; rows simply stay in the scope's DataSet.
        /// </summary>
        public virtual void Complete()
        {
        }

        public void Dispose()
        {
            if (!Disposed)
            {
                // We need to reinstate the prior scope in the chain,
                // provided it has not already been disposed.
                if (__CurrentScope == this)
                {
                    DataSetTransactionScope prior = PriorScope;

                    while (prior != null && prior.Disposed)
                    {
                        prior = prior.PriorScope;
                    }

                    __CurrentScope = prior;
                }

                Disposed = true;
            }
        }
    }
}
