/*
 * Stores an entity's items as rows of one table in the source's XML data file and uses DataTable
 * filters to find rows. Reads go through XmlReaderService, and each row is copied into a new item
 * between Get triggers. Writes load the whole data set with XmlWriterService, change the entity's
 * table in memory and write the file once, at the end of each call. Update and delete by item find
 * a row with a key filter built by FormatExpression and BuildExpression. Delete by predicate uses
 * IItemExpressionToFilterTranslator instead.
 */
#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Data;

using Framework.Application.Data;
using Framework.Integration;
using Framework.Application.Infrastructure;

#endregion

namespace Framework.Application.Xml
{
    public class XmlAdapter : DataAdapter
    {
        public XmlAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity)
        { }

        /// <returns>The number of items returned by the SELECT.</returns>
        protected override int DoSelect(Expression<Func<IItem, bool>> where)
        {
            // Without a data file there is nothing to read, so no item is created and 0 is
            // returned.
            if (!FileExists(Entity))
            {
                return 0;
            }

            var count = 0;
            var items = Context[Entity.EntityUid];

            using (var table = new XmlReaderService().GetTable(Entity))
            {
                var properties = Entity.GetProperties();

                // A null predicate selects every row. Otherwise the predicate is translated into a
                // filter string such as (Age > 30).
                foreach (var row in where == null ? table.Select() : table.Select(new IItemExpressionToFilterTranslator().Translate(where)))
                {
                    // Each row yields a new item from the context's collection for this entity.
                    // The item is filled column by column, with Get triggers fired before and
                    // after for the entity and for each property.
                    var item = items.Create();

                    Entity.RaiseTriggers(TriggerTask.Get, TriggerEvent.Before, this, item);

                    foreach (var property in properties)
                    {
                        property.RaiseTriggers(TriggerTask.Get, TriggerEvent.Before, this, item);

                        // Each column is read by the property's Identifier and stored in the item
                        // under the property's PropertyUid.
                        item[property.PropertyUid] = row[property.Identifier];

                        property.RaiseTriggers(TriggerTask.Get, TriggerEvent.After, this, item);
                    }

                    Entity.RaiseTriggers(TriggerTask.Get, TriggerEvent.After, this, item);

                    // The filled item is handed on through OnDataReceived before the next row is
                    // read, and the count returned is the number of rows handed on.
                    OnDataReceived(item);

                    count++;
                }
            }

            return count;
        }

        protected override void DoInsert(ICollection<IItem> items)
        {
            var writer = new XmlWriterService();
            // The table belongs to the DataSet of the whole file, so the final write keeps the
            // other entities' tables.
            var table = writer.GetTable(Entity);
            var properties = Entity.GetProperties();

            foreach (var item in items)
            {
                Entity.RaiseTriggers(TriggerTask.Add, TriggerEvent.Before, this, item);

                var row = table.NewRow();

                foreach (var property in properties)
                {
                    row[property.Identifier] = item[property.PropertyUid];
                }

                table.Rows.Add(row);

                Entity.RaiseTriggers(TriggerTask.Add, TriggerEvent.After, this, item);
            }

            // The file is written once, after all items are added, so an exception earlier in the
            // loop leaves the file as it was.
            writer.WriteData(Entity, table);
        }

        protected override void DoUpdate(ICollection<IItem> items)
        {
            // Without a key no row can be matched, so the call returns without writing.
            if (!HasKey(Entity))
            {
                return;
            }

            var writer = new XmlWriterService();
            var table = writer.GetTable(Entity);
            var properties = Entity.GetProperties();
            var keys = Entity.GetKey().Keys;
            // The key filter template is built once and then filled in for each item.
            var format = FormatExpression(properties, keys);

            foreach (var item in items)
            {
                var rows = table.Select(BuildExpression(format, keys, item));

                // Only a single match is changed. An item that matches no row or several rows is
                // skipped, and no triggers fire for it.
                if (rows.Length == 1)
                {
                    Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.Before, this, item);

                    var row = rows[0];

                    foreach (var property in properties)
                    {
                        row[property.Identifier] = item[property.PropertyUid];
                    }

                    Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.After, this, item);
                }
            }

            writer.WriteData(Entity, table);
        }

        protected override void DoDelete(ICollection<IItem> items)
        {
            if (!HasKey(Entity))
            {
                return;
            }

            var writer = new XmlWriterService();
            var table = writer.GetTable(Entity);
            var properties = Entity.GetProperties();
            var keys = Entity.GetKey().Keys;
            var format = FormatExpression(properties, keys);

            foreach (var item in items)
            {
                var rows = table.Select(BuildExpression(format, keys, item));

                // As in DoUpdate, an item is removed only when exactly one row matches its key.
                if (rows.Length == 1)
                {
                    Entity.RaiseTriggers(TriggerTask.Remove, TriggerEvent.Before, this, item);

                    table.Rows.Remove(rows[0]);

                    Entity.RaiseTriggers(TriggerTask.Remove, TriggerEvent.After, this, item);
                }
            }

            writer.WriteData(Entity, table);
        }

        protected override int DoDelete(Expression<Func<IItem, bool>> where)
        {
            // A null predicate deletes nothing and returns 0, whereas in DoSelect a null predicate
            // selects all rows.
            if (where == null)
            {
                return 0;
            }

            var writer = new XmlWriterService();
            var table = writer.GetTable(Entity);
            var rows = table.Select(new IItemExpressionToFilterTranslator().Translate(where));

            // The file is rewritten only when rows were removed, and the value returned is the
            // number of rows removed.
            if (rows.Length > 0)
            {
                foreach (var row in rows)
                {
                    table.Rows.Remove(row);
                }

                writer.WriteData(Entity, table);
            }

            return rows.Length;
        }

        private bool FileExists(IDataEntity entity)
        {
            return new DataFile(entity).Exists;
        }

        private bool HasKey(IDataEntity entity)
        {
            return entity.GetKey().Keys.Length > 0;
        }

        /// <summary>
        /// Builds a composite format string with one placeholder per key, numbered by the key's
        /// position so that BuildExpression's arguments line up. An int key Id gives Id={0}, and a
        /// string key Name gives Name='{0}'. A key with no matching property adds nothing.
        /// </summary>
        private string FormatExpression(IList<IDataProperty> properties, Guid[] keys)
        {
            var builder = new StringBuilder();

            for (var i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                var property = properties.SingleOrDefault(p => p.PropertyUid == key);

                if (property != null)
                {
                    if (i == 0)
                    {
                        builder.AppendFormat("{0}=", property.Identifier);
                    }
                    else
                    {
                        builder.AppendFormat("AND {0}=", property.Identifier);
                    }

                    if (property.PropertyType == typeof(string) || property.PropertyType == typeof(DateTime))
                    {
                        // Each doubled brace emits one literal brace around the index, so the
                        // output is '{0}' for key 0.
                        builder.AppendFormat("'{{{0}}}'", i);
                    }
                    else
                    {
                        builder.AppendFormat("{{{0}}}", i);
                    }
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Fills the template with the item's key values in key order, doubling quotes in string
        /// values: O'Neil becomes Name='O''Neil'.
        /// </summary>
        private string BuildExpression(string format, Guid[] keys, IItem item)
        {
            var args = new object[keys.Length];

            for (var i = 0; i < keys.Length; i++)
            {
                var value = item[keys[i]];
                args[i] = value is string ? ((string)value).Replace("'", "''") : value;
            }

            return string.Format(format, args);
        }
    }
}
