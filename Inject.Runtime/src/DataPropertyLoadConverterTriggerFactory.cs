/*
 * Exported factory for load converter triggers, which run before insert. It reuses the mapping's
 * converter when one exists; otherwise it builds one from the mapping types and the Format and
 * Culture arguments.
 */
using System;
using System.ComponentModel.Composition;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Type", TriggerType.Manual)]
    [ExportMetadata("Target", typeof(DataPropertyLoadConverterTrigger))]
    [ExportMetadata("Id", "D6BD4B6E-9BD7-4374-A29E-43467B6DB646")]
    [ExportMetadata("Name", "Property Load ConverterTrigger")]
    public class DataPropertyLoadConverterTriggerFactory : DataPropertyConverterTriggerFactory<DataPropertyLoadConverterTrigger>
    {
        public DataPropertyLoadConverterTriggerFactory() : base(Properties.Resources.ConverterTriggerName, "/Inject.Runtime;component/Assets/Images/trigger-conversion.png", null, Framework.Application.Data.TriggerTask.Insert, Framework.Application.Data.TriggerEvent.Before)
        {
        }

        public override Framework.Application.Data.Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty property, DataPropertyMapping mapping)
        {
            // A converter set on the mapping wins and the trigger arguments are ignored.
            if (mapping.Converter != null)
            {
                return new DataPropertyLoadConverterTrigger(Name, trigger.Priority, property, mapping.Converter);
            }
            // Unlike the extract factory, Format goes in the fourth converter position and the
            // second is null.
            return new DataPropertyLoadConverterTrigger(Name, trigger.Priority, property, new Framework.Converters.Converter(mapping.PropertyType, null, mapping.PropertyDataType, GetParameter(trigger), GetCulture(trigger)));
        }
    }
}
