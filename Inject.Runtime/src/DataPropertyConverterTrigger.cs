/*
 * Trigger that replaces one property of an item with its converted value. Task and event are
 * chosen by the caller, so subclasses fix when the conversion runs.
 */
using System;
using System.Text;
using Framework.Converters;
using Inject.Models.Runtime;
using Framework.Application.Data;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    public class DataPropertyConverterTrigger : Trigger<DataProperty>, IDataPropertyConverterTrigger
    {
        private readonly IConverter _Converter;

        private IConverter Converter { get { return _Converter; } }

        public DataPropertyConverterTrigger(DataProperty property, TriggerTask task, TriggerEvent evt, string label, int priority, IConverter converter) : base(property, task, evt, label, priority)
        {
            _Converter = converter;
        }

        protected override void Action(DataProperty property, object sender, object arg)
        {
            var item = arg as IItem;
            if(item != null)
            {
                // Overwrites the value with whatever Convert returns, with no fallback; failure
                // handling is left to the converter.
                item[property.PropertyUid] = Converter.Convert(item[property.PropertyUid]);
            }
        }
    }
}
