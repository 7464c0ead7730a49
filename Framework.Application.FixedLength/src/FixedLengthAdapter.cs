/*
 * Moves items between the data context and a fixed-width text file. DoSelect streams rows from
 * FixedLengthReader, creates an item per row in the entity's collection, converts each column
 * through DataFieldCollection while raising Select triggers, and passes each item to
 * OnDataReceived. DoInsert and DoUpdate run the reverse path, turning item values back into
 * strings and writing one line per item through FixedLengthWriter. Insert opens the file without
 * append, so existing content is replaced; update opens it in append mode and adds lines at the
 * end.
 */
using System.IO;
using System.Linq;
using Framework.Application.Data;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace Framework.Application.FixedLength
{
    public class FixedLengthAdapter : DataAdapter
    {
        public FixedLengthAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity)
        {
        }

        /// <summary>
        /// Returns false for an empty resolved path as well as a missing file, so DoSelect can
        /// return 0 instead of letting the reader try to open it.
        /// </summary>
        private bool FileExists(IDataEntity entity)
        {
            var connection = entity.GetDataSource().GetConnection();

            string path = LocalFile.GetPath(connection);

            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            return File.Exists(path);
        }

        protected override int DoSelect(System.Linq.Expressions.Expression<Func<IItem, bool>> where)
        {
            if (!FileExists(Entity))
            {
                return 0;
            }

            int count = 0;

            // New items are created in the context's collection for this entity, looked up by its
            // EntityUid.
            var collection = Context[Entity.EntityUid];

            var fields = new DataFieldCollection(Entity);

            using (var reader = new FixedLengthReader(Entity))
            {
                var properties = Entity.GetProperties();
                
                foreach (var values in reader)
                {
                    var item = collection.Create();

                    // Trigger order per row is entity Before, then for each property Before,
                    // conversion and After, then entity After; only after that is the item
                    // announced and counted.
                    Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.Before, this, item);

                    foreach (var property in properties)
                    {
                        property.RaiseTriggers(TriggerTask.Select, TriggerEvent.Before, this, item);

                        // Property.Ordinal indexes both the parsed field array and the converters,
                        // so each ordinal must match the column position the reader used.
                        item[property.PropertyUid] = fields[property.Ordinal].Convert(values[property.Ordinal]);

                        property.RaiseTriggers(TriggerTask.Select, TriggerEvent.After, this, item);
                    }

                    Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.After, this, item);

                    OnDataReceived(item);

                    count++;
                }
                
                return count;
            }
        }

        protected override void DoInsert(ICollection<IItem> items)
        {
            var fields = new DataFieldCollection(Entity);

            using (var writer = new FixedLengthWriter(Entity))
            {
                var properties = Entity.GetProperties();
                int lenght = properties.Count;

                foreach (var item in items)
                {
                    Entity.RaiseTriggers(TriggerTask.BatchInsert, TriggerEvent.Before, this, item);

                    // A fresh array is made for each item, sized to the property count; each
                    // Ordinal must lie in 0..Count-1 or the assignment throws.
                    string[] values = new string[lenght];

                    foreach (var property in properties)
                    {
                        values[property.Ordinal] = fields[property.Ordinal].ConvertBack(item[property.PropertyUid]);
                    }

                    writer.WriteRow(values);

                    Entity.RaiseTriggers(TriggerTask.BatchInsert, TriggerEvent.After, this, item);
                }
            }
        }

        protected override void DoUpdate(ICollection<IItem> items)
        {
            var fields = new DataFieldCollection(Entity);

            // The true flag opens the file in append mode, so updated items are written as
            // additional lines after the existing ones.
            using (var writer = new FixedLengthWriter(Entity, true))
            {
                var properties = Entity.GetProperties();
                int lenght = properties.Count;

                foreach (var item in items)
                {
                    Entity.RaiseTriggers(TriggerTask.BatchUpdate, TriggerEvent.Before, this, item);

                    string[] values = new string[lenght];

                    foreach (var property in properties)
                    {
                        values[property.Ordinal] = fields[property.Ordinal].ConvertBack(item[property.PropertyUid]);
                    }

                    writer.WriteRow(values);

                    Entity.RaiseTriggers(TriggerTask.BatchUpdate, TriggerEvent.After, this, item);
                }
            }
        }

        protected override void DoDelete(ICollection<IItem> items)
        {
            return;
        }

        protected override int DoDelete(Expression<Func<IItem, bool>> where)
        {
            return 0;
        }
    }
}
