/*
 * Exported factory for extract converter triggers. It reuses the mapping's own converter when one
 * exists; otherwise it builds one from the mapping types and the trigger's Format and Culture
 * arguments.
 */
using Inject.Models.Runtime;
using System;
using System.ComponentModel.Composition;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Target", typeof(DataPropertyExtractConverterTrigger))]
    [ExportMetadata("Id", "AB63E400-E127-453E-AFBE-B5F59552CA70")]
    [ExportMetadata("Name", "Property Extract ConverterTrigger")]
    [ExportMetadata("Type", TriggerType.Manual)]
    public class DataPropertyExtractConverterTriggerFactory : DataPropertyConverterTriggerFactory<DataPropertyExtractConverterTrigger>
    {
        public DataPropertyExtractConverterTriggerFactory() : base(Properties.Resources.ConverterTriggerName, "/Inject.Runtime;component/Assets/Images/trigger-conversion.png", null, Framework.Application.Data.TriggerTask.Other, Framework.Application.Data.TriggerEvent.After)
        {
        }

        public override Framework.Application.Data.Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty property, DataPropertyMapping mapping)
        {
            // A converter already set on the mapping takes priority, and the trigger arguments are
            // then ignored.
            if (mapping.Converter != null)
            {
                return new DataPropertyExtractConverterTrigger(Name, trigger.Priority, property, mapping.Converter);
            }
            // Format is passed in the second converter position, as the bad-format factories do.
            return new DataPropertyExtractConverterTrigger(Name, trigger.Priority, property, new Framework.Converters.Converter(mapping.PropertyType, GetParameter(trigger), mapping.PropertyDataType, null, GetCulture(trigger)));
        }
    }
}
