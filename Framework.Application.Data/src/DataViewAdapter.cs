/*
 * Base for adapters that return a page of an entity's rows as a DataView. Its helpers build an
 * empty DataTable with one typed column per entity property.
 */
using System.Data;
using System.Linq;

namespace Framework.Application.Data
{
    public abstract class DataViewAdapter : IDataViewAdapter
    {
        #region Declarations

        private readonly IDataEntity _Entity;

        protected IDataEntity Entity
        {
            get { return _Entity; }
        }

        #endregion
        #region Connectivity

        protected DataViewAdapter(IDataEntity entity)
        {
            _Entity = entity;
        }

        #endregion
        #region Methods

        public abstract DataView Select(int start, int limit);

        #endregion
        #region Utilities

        protected virtual DataTable Create(IDataEntity entity)
        {
            DataTable output = new DataTable();

            foreach (var property in entity.GetProperties())
                output.Columns.Add(Create(output.Columns, property));

            return output;
        }

        protected virtual DataColumn Create(DataColumnCollection columns, IDataProperty property)
        {
            // Columns are named after the property Name. If that name is already taken, the
            // property's Identifier is used instead. For example, a second property named Code
            // gets its identifier as the column name. If the identifier is taken too, Columns.Add
            // throws a duplicate-name exception.
            if (columns.OfType<DataColumn>().Count(c => c.ColumnName == property.Name) == 0)
                return new DataColumn(property.Name, property.PropertyType);
            else
                return new DataColumn(property.Identifier, property.PropertyType);
        }

        #endregion
    }
}
