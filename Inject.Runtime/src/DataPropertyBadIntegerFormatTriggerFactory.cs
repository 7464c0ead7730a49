/*
 * Exported factory for the bad-integer trigger. It applies to string properties whose data type is
 * an integer, and builds a converter from the Format and Culture arguments. The Default argument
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
    [ExportMetadata("Target", typeof(DataPropertyBadIntegerFormatTrigger))]
    [ExportMetadata("Id", "4E6E6581-E04B-454F-A065-B6E0B3D9350C")]
    [ExportMetadata("Name", "Property Bad Integer Format Trigger")]
    public class DataPropertyBadIntegerFormatTriggerFactory : DataPropertyBadFormatTriggerFactory<DataPropertyBadIntegerFormatTrigger>
    {
        /// <summary>
        /// Shares its resource name with the decimal factory and uses the four standard arguments.
        /// </summary>
        public DataPropertyBadIntegerFormatTriggerFactory()
            : base(Resources.PropertyBadNumberFormat)
        {
        }

        public override bool Accept(DataPropertyMapping mapping, bool isAuto)
        {
            // Relies on the IsInteger extension to decide which data types count as integer.
            return mapping.PropertyType == typeof(string) && mapping.PropertyDataType.IsInteger();
        }

        public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty property, DataPropertyMapping mapping)
        {
            // Converter layout: source type, format parameter, target type, culture.
            return new DataPropertyBadIntegerFormatTrigger(Name, trigger.Priority, property, new Converter(mapping.PropertyType, GetParameter(trigger), mapping.PropertyDataType, null, GetCulture(trigger)), trigger.Arguments[Default]);
        }
    }
}
