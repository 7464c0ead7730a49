/*
 * Moves data between an entity's Excel sheet and the data context. Reads go through OpenXmlReader,
 * and each raw cell string is converted by the entity's data fields into a new context item.
 * Inserts and updates flatten items into object arrays that ExcelWriter writes. Entity triggers
 * fire around every item, and on select property triggers also fire, so listeners see each row
 * before and after it is read or written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq.Expressions;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.Excel
{
    public class ExcelAdapter : DataAdapter
    {
        public ExcelAdapter(IDataContext<Guid> context, IDataEntity entity)
            : base(context, entity)
        {
        }

        /// <summary>
        /// Asks DataFile whether the entity's backing file is present, which lets DoSelect return 0
        /// before any reader is opened.
        /// </summary>
        bool FileExists(IDataEntity entity)
        {
            return new DataFile(entity).Exists;
        }

        #region Queries

        /// <summary>
        /// Counts items rather than returning them: each row becomes a new item from the context's
        /// collection for this entity and is handed on through OnDataReceived.
        /// </summary>
        protected override int DoSelect(Expression<Func<IItem, bool>> where)
        {
            if (!FileExists(Entity)) return 0;

            int result = 0;
            var items = Context[Entity.EntityUid];
            var dataFields = new DataFieldCollection(Entity);
            using (var reader = new OpenXmlReader(Entity))
            {
                var properties = Entity.GetProperties();
                // Per row the order is the entity Before trigger, then each property's Before
                // trigger, its converted value and its After trigger, then the entity After
                // trigger, and only after all of that OnDataReceived.
                foreach (var rawData in reader)
                {
                    var item = items.Create();
                    Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.Before, this, item);

                    foreach (var property in properties)
                    {
                        property.RaiseTriggers(TriggerTask.Select, TriggerEvent.Before, this, item);
                        // Raw cells are indexed by property ordinal, matching the slots
                        // OpenXmlReader fills from cell references, and the data field at that
                        // same ordinal turns the string into the property's value.
                        item[property.PropertyUid] = dataFields[property.Ordinal].Convert(rawData[property.Ordinal]);
                        property.RaiseTriggers(TriggerTask.Select, TriggerEvent.After, this, item);
                    }
                    Entity.RaiseTriggers(TriggerTask.Select, TriggerEvent.After, this, item);

                    OnDataReceived(item);

                    result++;
                }
            }

            return result;
        }

        #endregion

        #region Insert

        /// <summary>
        /// Each item becomes one row whose slots are filled by property ordinal, so the column
        /// order in the sheet follows ordinals, not the order of the property list.
        /// </summary>
        protected override void DoInsert(ICollection<IItem> items)
        {
            using (var writer = new ExcelWriter(Entity))
            {
                var properties = Entity.GetProperties();
                var length = properties.Count;
                foreach (var item in items)
                {
                    Entity.RaiseTriggers(TriggerTask.Insert, TriggerEvent.Before, this, item);

                    var row = new object[length];
                    foreach (var property in properties)
                    {
                        row[property.Ordinal] = item[property.PropertyUid];
                    }

                    // The Before trigger runs ahead of building the row, so any value a trigger
                    // changes is what gets written.
                    writer.WriteRow(row);

                    Entity.RaiseTriggers(TriggerTask.Insert, TriggerEvent.After, this, item);
                }
            }
        }

        #endregion

        #region Update

        protected override void DoUpdate(ICollection<IItem> items)
        {
            // Rows are built exactly as in DoInsert, with Update triggers around each write; only
            // the writer is created differently.
            using (var writer = new ExcelWriter(Entity, true))
            {
                var properties = Entity.GetProperties();
                var length = properties.Count;
                foreach (var item in items)
                {
                    Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.Before, this, item);

                    var row = new object[length];
                    foreach (var property in properties)
                    {
                        row[property.Ordinal] = item[property.PropertyUid];
                    }

                    writer.WriteRow(row);

                    Entity.RaiseTriggers(TriggerTask.Update, TriggerEvent.After, this, item);
                }
            }
        }

        #endregion

        #region Delete

        protected override void DoDelete(ICollection<IItem> items)
        {
        }

        protected override int DoDelete(Expression<Func<IItem, bool>> where)
        {
            return 0;
        }

        #endregion
    }
}
