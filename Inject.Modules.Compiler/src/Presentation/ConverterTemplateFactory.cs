/*
 * Picks the editor template for a data property mapping's conversion. Each source/target type pair
 * maps to a factory that builds the template. Create reads both types from the mapping, swaps them
 * when convertBack is set, and folds them into template types first. Floating and integer types
 * fold to decimal and int. A pair with no entry gets the general
 * DataPropertyConverterTriggerTemplate. All registrations happen in the constructor, so the table
 * is complete before any Create call.
 */
namespace Inject.Modules.Compiler.Presentation
{
    using System;
    using System.Collections.Generic;
    using Framework.Application.Data;
    using Framework.Reflection;
    using Inject.Models.Runtime;

    public class ConverterTemplateFactory
    {
        /// <summary>
        /// Keyed by a (source, target) tuple, which compares by value, so a new tuple built in
        /// Create finds an entry added here. Each factory takes the trigger and the convertBack
        /// flag.
        /// </summary>
        private readonly Dictionary<Tuple<Type, Type>, Func<MappingElementTrigger<DataProperty, DataPropertyMapping>, bool, IDelegateTemplate>> _Templates;


        private Dictionary<Tuple<Type, Type>, Func<MappingElementTrigger<DataProperty, DataPropertyMapping>, bool, IDelegateTemplate>> Templates
        {
            get { return _Templates; }
        }

        public ConverterTemplateFactory()
        {
            _Templates = new Dictionary<Tuple<Type, Type>, Func<MappingElementTrigger<DataProperty, DataPropertyMapping>, bool, IDelegateTemplate>>();
            AddTemplates();
        }

        /// <summary>
        /// Registers both directions for each type pair, ten entries in all. The bool, DateTime and
        /// Guid pairs reuse one template class per pair and rely on the convertBack flag to tell
        /// direction. The decimal and int pairs use a separate class for each direction. Each key
        /// appears once, so Dictionary.Add does not throw on a duplicate.
        /// </summary>
        private void AddTemplates()
        {
            Templates.Add(
                new Tuple<Type, Type>(typeof(string), typeof(bool)), 
                (m, c) => new StringBooleanConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(bool), typeof(string)), 
                (m, c) => new StringBooleanConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(string), typeof(DateTime)),
                (m, c) => new StringDateTimeConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(DateTime), typeof(string)),
                (m, c) => new StringDateTimeConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof (string), typeof (decimal)),
                (m, c) => new StringDecimalConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof (decimal), typeof (string)),
                (m, c) => new DecimalStringConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(string), typeof(int)),
                (m, c) => new StringIntegerConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(int), typeof(string)),
                (m, c) => new IntegerStringConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(string), typeof(Guid)),
                (m, c) => new StringGuidConverterTemplate(m, c));

            Templates.Add(
                new Tuple<Type, Type>(typeof(Guid), typeof(string)),
                (m, c) => new StringGuidConverterTemplate(m, c));
        }

        /// <summary>
        /// Folds numeric types so one registration covers a family: a type that passes IsFloating
        /// keys as decimal, and one that passes IsInteger keys as int. Any other type keys as
        /// itself.
        /// </summary>
        private Type GetTemplateType(Type type)
        {
            if (type.IsFloating()) return typeof(decimal);
            if (type.IsInteger()) return typeof(int);
            return type;
        }

        /// <summary>
        /// Forward conversion reads from PropertyType and back conversion reads from
        /// PropertyDataType. Element must be a DataPropertyMapping, or the cast throws.
        /// </summary>
        private Type GetSourceType(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, bool convertBack) { return GetTemplateType(convertBack ? ((DataPropertyMapping)trigger.Element).PropertyDataType : ((DataPropertyMapping)trigger.Element).PropertyType); }

        /// <summary>
        /// The mirror of GetSourceType: forward conversion targets PropertyDataType and back
        /// conversion targets PropertyType.
        /// </summary>
        private Type GetTargetType(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, bool convertBack) { return GetTemplateType(convertBack ? ((DataPropertyMapping)trigger.Element).PropertyType : ((DataPropertyMapping)trigger.Element).PropertyDataType); }

        public IDelegateTemplate Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, bool convertBack)
        {
            Func<MappingElementTrigger<DataProperty, DataPropertyMapping>, bool, IDelegateTemplate> create;
            // Example: a forward mapping from PropertyType string to PropertyDataType int gives
            // the key (string, int), which builds a StringIntegerConverterTemplate. A (string,
            // TimeSpan) pair has no entry and falls back to DataPropertyConverterTriggerTemplate.
            return Templates.TryGetValue(new Tuple<Type, Type>(GetSourceType(trigger, convertBack), GetTargetType(trigger, convertBack)), out create) ? create(trigger, convertBack) : new DataPropertyConverterTriggerTemplate(trigger, convertBack);
        }
    }
}
