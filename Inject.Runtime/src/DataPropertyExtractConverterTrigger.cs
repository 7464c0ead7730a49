/*
 * Trigger that converts one property of an item in place, fixed to the Other task and the After
 * event.
 */
using System;
using System.Text;
using Framework.Converters;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    public class DataPropertyExtractConverterTrigger : Trigger<DataProperty>, IDataPropertyConverterTrigger
    {
        private readonly IConverter _Converter;

        private IConverter Converter { get { return _Converter; } }

        /// <summary>
        /// Unlike the base converter trigger, task and event are not parameters here.
        /// </summary>
        public DataPropertyExtractConverterTrigger(string label, int priority, DataProperty property, IConverter converter ) : base(property, TriggerTask.Other, TriggerEvent.After, label, priority)
        {
            _Converter = converter;
        }

        protected override void Action(DataProperty property, object sender, object arg)
        {
            var item = arg as IItem;
            if(item != null)
            {
                // Writes back the converted value unconditionally; the converter decides what
                // happens on bad input.
                item[property.PropertyUid] = Converter.Convert(item[property.PropertyUid]);
            }
        }
    }
}
