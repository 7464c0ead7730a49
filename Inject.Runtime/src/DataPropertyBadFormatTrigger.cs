/*
 * Triggers that run after an item is processed and check one property against a converter. When
 * the value cannot be converted, it is replaced with a fixed default. The date and decimal
 * subclasses add no behaviour; they give factories distinct trigger types.
 */
using System;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Framework.Converters;

namespace Inject.Runtime
{
    public class DataPropertyBadFormatTrigger : Trigger<DataProperty>
    {
        private readonly IConverter _Converter;
        /// <summary>
        /// Written into the property whenever conversion fails; it can be null.
        /// </summary>
        private readonly object _DefaultValue;

        private IConverter Converter { get { return _Converter; } }

        private object DefaultValue { get { return _DefaultValue; } }

        public DataPropertyBadFormatTrigger(string label, int priority, DataProperty property, IConverter converter, object defaultValue) : base(property, TriggerTask.Other, TriggerEvent.After, label, priority)
        {
            _Converter = converter;
            _DefaultValue = defaultValue;
        }

        /// <summary>
        /// Acts only when arg is an IItem.
        /// </summary>
        protected override void Action(DataProperty property, object sender, object arg)
        {
            var item = arg as IItem;
            if(item != null)
            {
                object result;
                // The converted result is not written back, so a value that converts stays exactly
                // as it was.
                if (!Converter.TryConvert(item[property.PropertyUid], out result))
                {
                    item[property.PropertyUid] = DefaultValue;
                }
            }
        }
    }

    /// <summary>
    /// Same behaviour as the base; separate type for the date factory.
    /// </summary>
    public class DataPropertyBadDateFormatTrigger : DataPropertyBadFormatTrigger
    {
        public DataPropertyBadDateFormatTrigger(string label, int priority, DataProperty property, IConverter converter, object defaultValue) : base(label, priority, property, converter, defaultValue)
        {

        }
    }

    /// <summary>
    /// Same behaviour as the base; separate type for the decimal factory.
    /// </summary>
    public class DataPropertyBadDecimalFormatTrigger : DataPropertyBadFormatTrigger
    {
        public DataPropertyBadDecimalFormatTrigger(string label, int priority, DataProperty property, IConverter converter, object defaultValue)
            : base(label, priority, property, converter, defaultValue)
        {

        }
    }
}
