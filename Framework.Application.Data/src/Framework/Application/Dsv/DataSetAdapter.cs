/*
 * Stores entity items as rows of an in-memory DataTable taken from the current DataSet scopes, not
 * from an outside store. Insert, update and delete wrap each item in entity-level Before and After
 * triggers, and each property assignment in property-level ones. Rows are matched to items by the
 * entity's key properties: the column value, looked up by property Name, is compared with the
 * item's value for that key. The helpers that build key filters write numbered placeholders where
 * the values would go.
 */
using System;
using System.Linq;
using System.Text;
using Framework.Application.Data;
using Framework.Properties;

namespace Framework.Application.Dsv
{
    public abstract class DataSetAdapter : DataAdapter
    {
        public DataSetAdapter(IDataContext<Guid> context, IDataEntity entity) 
            : base(context, entity)
        {
        }

        protected string GetSelectTemplate(IDataEntity entity)
        {
            // Builds a filter over the key properties in key order, writing the key's index where
            // the value goes and quoting it for strings. Keys Name (string) then Id (int) give
            // Name='0' AND Id=1.
            var properties = entity.GetProperties();
            StringBuilder where = new StringBuilder();
            Guid[] keys = entity.GetKey().Keys;

            for (int k = 0; k < keys.Length; k++)
            {
                Guid key = keys[k];

                IDataProperty property = properties.SingleOrDefault(p => p.PropertyUid == key);

                // A key that names no property stops the build with an exception naming the key
                // and the entity; SingleOrDefault also throws if two properties share that key.
                if (property == null)
                {
                    throw new InvalidOperationException(string.Format(Resources.DataPropertyNotFound, key, entity.Name));
                }

                if (k > 0) where.Append(" AND ");

                where.Append(property.Identifier);
                where.Append("=");
                
                switch (Type.GetTypeCode(property.PropertyType))
                {
                    case TypeCode.String:
                        where.AppendFormat("'{0}'", k);
                        break;

                    default:
                        where.AppendFormat("{0}", k);
                        break;
                }
            }

            return where.ToString();
        }

        protected string GetSelectExpression(IDataEntity entity)
        {
            // Produces the same text as GetSelectTemplate for the same entity.
            var properties = entity.GetProperties();
            StringBuilder where = new StringBuilder();
            Guid[] keys = entity.GetKey().Keys;

            for (int k = 0; k < keys.Length; k++)
            {
                Guid key = keys[k];

                IDataProperty property = properties.SingleOrDefault(p => p.PropertyUid == key);

                if (property == null)
                {
                    throw new InvalidOperationException(string.Format(Resources.DataPropertyNotFound, key, entity.Name));
                }

                if (k > 0) where.Append(" AND ");

                where.Append(property.Identifier);
                where.Append("=");

                switch (Type.GetTypeCode(property.PropertyType))
                {
                    case TypeCode.String:
                        where.AppendFormat("'{0}'", k);
                        break;

                    default:
                        where.AppendFormat("{0}", k);
                        break;
                }
            }

            return where.ToString();
        }

        private System.Data.DataRow FindRow(System.Data.DataTable table, IItem item)
        {
            var properties = Entity.GetProperties();
            // Each key Guid must match exactly one property, or Single throws.
            var keys = Entity.GetKey().Keys.Select(key => properties.Single(p => p.PropertyUid == key)).ToArray();

            foreach (System.Data.DataRow row in table.Rows)
            {
                // Rows in the Deleted state are skipped. The first remaining row whose key columns
                // all equal the item's values is returned, and object.Equals compares boxed values
                // by value.
                if (row.RowState != System.Data.DataRowState.Deleted && keys.All(p => object.Equals(row[p.Name], item[p.PropertyUid])))
                    return row;
            }

            return null;
        }

        protected override void DoInsert(System.Collections.Generic.ICollection<IItem> items)
        {
            var table = DataSetConnectionScope.GetDataTable(Entity);
            var properties = Entity.GetProperties();

            foreach (var item in items)
            {
                // Entity Before triggers fire before the row exists, and entity After triggers
                // fire only after every property has been set.
                Entity.RaiseTriggers(TriggerTask.Insert, TriggerEvent.Before, this, item);
            
                // The row joins the table before any column is set, so a failure part way through
                // leaves a partly filled row in the table.
                var row = table.NewRow(); table.Rows.Add(row);

                foreach (var property in Entity.GetProperties())
                {
                    property.RaiseTriggers(TriggerTask.Insert, TriggerEvent.Before, this, item);

                    row[property.Name] = item[property.PropertyUid];

                    property.RaiseTriggers(TriggerTask.Insert, TriggerEvent.After, this, item);
                }

                Entity.RaiseTriggers(TriggerTask.Insert, TriggerEvent.After, this, item);
            }
        }

        protected override void DoUpdate(System.Collections.Generic.ICollection<IItem> items)
        {
            var table = DataSetConnectionScope.GetDataTable(Entity);
            var properties = Entity.GetProperties();

            var where = this.GetSelectTemplate(Entity);

            foreach (var item in items)
            {
                Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.Before, this, item);

                // Locates the existing row by key, and appends a row only when none matches.
                var row = this.FindRow(table, item);
                if (row == null) { row = table.NewRow(); table.Rows.Add(row); }

                foreach (var property in Entity.GetProperties())
                {
                    property.RaiseTriggers(TriggerTask.Update, TriggerEvent.Before, this, item);

                    row[property.Name] = item[property.PropertyUid];

                    property.RaiseTriggers(TriggerTask.Update, TriggerEvent.After, this, item);
                }

                Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.After, this, item);
            }
        }

        protected override void DoDelete(System.Collections.Generic.ICollection<IItem> items)
        {
            var table = DataSetConnectionScope.GetDataTable(Entity);
            var properties = Entity.GetProperties();

            foreach (var item in items)
            {
                Entity.RaiseTriggers(TriggerTask.Delete, TriggerEvent.Before, this, item);

                // Locates the row matching the item's key; it is removed after the property triggers.
                var row = this.FindRow(table, item);

                foreach (var property in Entity.GetProperties())
                {
                    property.RaiseTriggers(TriggerTask.Delete, TriggerEvent.Before, this, item);

                    // Property values are still written into the row that is about to be removed,
                    // and property triggers fire even when no row matched.
                    if (row != null) row[property.Name] = item[property.PropertyUid];

                    property.RaiseTriggers(TriggerTask.Delete, TriggerEvent.After, this, item);
                }

                // Rows.Remove takes the row out of the table entirely rather than marking it
                // Deleted.
                if (row != null) table.Rows.Remove(row);

                Entity.RaiseTriggers(TriggerTask.Delete, TriggerEvent.After, this, item);
            }
        }

        protected override int DoDelete(System.Linq.Expressions.Expression<Func<IItem, bool>> where)
        {
            return 0;
        }
    }
}
