/*
 * Exported factory for the bad-decimal trigger. It applies to string properties whose data type is
 * floating, and builds a converter from the Format and Culture arguments. The Default argument
 * becomes the replacement value.
 */
using System;
using System.ComponentModel.Composition;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Inject.Runtime.Properties;
using Framework.Converters;
using Framework.Reflection;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Type", TriggerType.Manual)]
    [ExportMetadata("Target", typeof(DataPropertyBadDecimalFormatTrigger))]
    [ExportMetadata("Id", "DC229803-B3CF-4ED4-8C6D-52916F7AF237")]
    [ExportMetadata("Name", "Property Bad Decimal Format Trigger")]
    public class DataPropertyBadDecimalFormatTriggerFactory : DataPropertyBadFormatTriggerFactory<DataPropertyBadDecimalFormatTrigger>
    {
        /// <summary>
        /// Uses the base constructor with the four arguments Culture, Format, Default and
        /// UseDefault.
        /// </summary>
        public DataPropertyBadDecimalFormatTriggerFactory()
            : base(Resources.PropertyBadNumberFormat)
        {
        }

        public override bool Accept(DataPropertyMapping mapping, bool isAuto)
        {
            // Relies on the IsFloating extension to decide which data types count as decimal.
            return mapping.PropertyType == typeof(string) && mapping.PropertyDataType.IsFloating();
        }

        public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty property, DataPropertyMapping mapping)
        {
            // Same converter layout as the date factory: source type, format parameter, target
            // type, culture.
            return new DataPropertyBadDecimalFormatTrigger(Name, trigger.Priority, property, new Converter(mapping.PropertyType, GetParameter(trigger), mapping.PropertyDataType, null, GetCulture(trigger)), trigger.Arguments[Default]);
        }
    }
}
