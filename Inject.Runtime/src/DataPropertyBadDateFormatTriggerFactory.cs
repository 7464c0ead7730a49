/*
 * Exported factory for the bad-date trigger. It applies to string properties mapped to DateTime
 * and builds a converter from the Format and Culture arguments. The Default argument becomes the
 * replacement value.
 */
using System;
using System.ComponentModel.Composition;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Inject.Runtime.Properties;
using Framework.Converters;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Type", TriggerType.Manual)]
    [ExportMetadata("Target", typeof(DataPropertyBadDateFormatTrigger))]
    [ExportMetadata("Id", "D8AE9359-23B0-4B5B-AA10-2ECB300C9D14")]
    [ExportMetadata("Name", "Property Bad Date Format Trigger")]
    public class DataPropertyBadDateFormatTriggerFactory : DataPropertyBadFormatTriggerFactory<DataPropertyBadDateFormatTrigger>
    {
        public const string UseToday = "UseToday";

        /// <summary>
        /// Passes its own argument list, adding UseToday to the four base arguments.
        /// </summary>
        public DataPropertyBadDateFormatTriggerFactory() : base(Resources.PropertyBadDateTrigger, new string[] { Culture, Format, Default, UseDefault, UseToday})
        {
        }

        public override bool Accept(DataPropertyMapping mapping, bool isAuto)
        {
            // Both conditions must hold: the stored type is string and the data type is DateTime.
            return mapping.PropertyType == typeof(string) && mapping.PropertyDataType == typeof(DateTime);
        }

        public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty property, DataPropertyMapping mapping)
        {
            // The converter goes from the property type to the data type, with the Format argument
            // as its parameter. Culture stays null when the Culture argument is null.
            return new DataPropertyBadDateFormatTrigger(Name, trigger.Priority, property, new Converter(mapping.PropertyType, GetParameter(trigger), mapping.PropertyDataType, null, GetCulture(trigger)), trigger.Arguments[Default]);
        }
    }
}
