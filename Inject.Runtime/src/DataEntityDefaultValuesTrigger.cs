/*
 * Before-event Create trigger that stamps a fixed set of default values onto an item. Each
 * configured key/value pair is written to the item passed as the argument.
 */
using System;
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public class DataEntityDefaultValuesTrigger : Trigger<DataEntity>
    {
        private readonly ClassifierDefaultValues _Values;

        private ClassifierDefaultValues Values { get { return _Values; } }

        public DataEntityDefaultValuesTrigger(String label, Int32 priority, DataEntity entity, ClassifierDefaultValues values)
            : base(entity, TriggerTask.Create, TriggerEvent.Before, label, priority)
        {
            _Values = values;
        }

        protected override void Action(DataEntity entity, Object sender, Object arg)
        {
            // Any arg that is not an IItem is ignored.
            IItem item = arg as IItem;

            if (item != null)
            {
                PropertyValueCollection values = Values.Values;

                // Each value overwrites whatever the item already holds for that key. If a key
                // appears twice, the later entry wins.
                foreach (PropertyValue value in values)
                {
                    item[value.Key] = value.Value;
                }
            }
        }
    }
}
