/*
 * Generic base for factories of converter triggers. It declares the Culture and Format arguments
 * and accepts mappings that need conversion. It also reads culture and format from a trigger's
 * arguments so subclasses can build a converter.
 */
using Framework.Application.Data;
using Framework.Converters;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System;
using System.ComponentModel.Composition;
using System.Globalization;

namespace Inject.Runtime
{
    public abstract class DataPropertyConverterTriggerFactory<TTrigger> : TriggerFactory<TTrigger, DataProperty, DataPropertyMapping>
        where TTrigger : Trigger<DataProperty>, IDataPropertyConverterTrigger
    {
        /// <summary>
        /// Always reports Auto as true for these factories.
        /// </summary>
        public override bool Auto { get { return true; } }

        /// <summary>
        /// Argument names come from the non-generic class below, so every closed generic type
        /// shares the same constants.
        /// </summary>
        public DataPropertyConverterTriggerFactory(string name, string icon, string description, TriggerTask task, TriggerEvent evt) : base(name, icon, 3, new string[] { DataPropertyConverterTriggerFactory.Culture, DataPropertyConverterTriggerFactory.Format }, description, task, evt)
        {
        }

        protected CultureInfo GetCulture(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger)
        {
            object culture = trigger.Arguments[DataPropertyConverterTriggerFactory.Culture];
            // A null argument gives a null culture; an unknown culture name throws.
            return (culture != null) ? CultureInfo.CreateSpecificCulture(culture.ToString()) : null;
        }

        protected object GetParameter(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger)
        {
            return trigger.Arguments[DataPropertyConverterTriggerFactory.Format];
        }

        public override bool Accept(DataPropertyMapping mapping, bool isAuto)
        {
            // True if the mapping carries its own converter or is flagged as needing conversion.
            return (mapping.Converter != null || mapping.ConvertionNeeded);
        }
    }

    /// <summary>
    /// Non-generic holder for argument names that generic code and callers can share.
    /// </summary>
    public class DataPropertyConverterTriggerFactory
    {
        public const string Culture = "Culture";
        public const string Format = "Format";
    }
}
