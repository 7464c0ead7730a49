/*
 * Converter trigger fixed to run before an insert, with no behaviour beyond
 * DataPropertyConverterTrigger.
 */
using Inject.Models.Runtime;
using Framework.Application.Data;
using Framework.Converters;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    public class DataPropertyLoadConverterTrigger : DataPropertyConverterTrigger
    {
        public DataPropertyLoadConverterTrigger(string label, int priority, DataProperty property, IConverter converter) : base(property, TriggerTask.Insert, TriggerEvent.Before, label, priority, converter)
        {
        }
    }
}
