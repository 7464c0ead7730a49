using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Framework.Application.Data;

namespace Framework.Application.Dsv
{
    /// <summary>
    /// Reads and writes one entity's items against a DSV file. Insert rewrites the file, update
    /// appends to it and delete is not supported.
    /// </summary>
    public class DsvAdapter : DataAdapter
    {
        public DsvAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity)
        {
        }

        protected override int DoSelect(Expression<Func<IItem, bool>> where)
        {
            if (!new DataFile(Entity).Exists)
            {
                return 0;
            }

            int count = 0;
            var collection = Context[Entity.EntityUid];
            var fields = new DataFieldCollection(Entity);
            var properties = Entity.GetProperties();

            using (var reader = new DsvReader(Entity))
            {
                foreach (var values in reader)
                {
                    var item = collection.Create();

                    Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.Before, this, item);

                    foreach (var property in properties)
                    {
                        property.RaiseTriggers(TriggerTask.Select, TriggerEvent.Before, this, item);
                        item[property.PropertyUid] = fields[property.Ordinal].Convert(values[property.Ordinal]);
                        property.RaiseTriggers(TriggerTask.Select, TriggerEvent.After, this, item);
                    }

                    Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.After, this, item);

                    OnDataReceived(item);

                    count++;
                }
            }

            return count;
        }

        protected override void DoInsert(ICollection<IItem> items)
        {
            using (var writer = new DsvWriter(Entity))
            {
                Write(writer, items, TriggerTask.Insert);
            }
        }

        protected override void DoUpdate(ICollection<IItem> items)
        {
            using (var writer = new DsvWriter(Entity, true))
            {
                Write(writer, items, TriggerTask.Update);
            }
        }

        private void Write(DsvWriter writer, ICollection<IItem> items, TriggerTask task)
        {
            var fields = new DataFieldCollection(Entity);
            var properties = Entity.GetProperties();

            foreach (var item in items)
            {
                Entity.RaiseTriggers(task, TriggerEvent.Before, this, item);

                var values = new string[properties.Count];

                foreach (var property in properties)
                {
                    values[property.Ordinal] = fields[property.Ordinal].ConvertBack(item[property.PropertyUid]);
                }

                writer.WriteRow(values);

                Entity.RaiseTriggers(task, TriggerEvent.After, this, item);
            }
        }

        protected override void DoDelete(ICollection<IItem> items)
        {
        }

        protected override int DoDelete(Expression<Func<IItem, bool>> where)
        {
            return 0;
        }
    }
}
