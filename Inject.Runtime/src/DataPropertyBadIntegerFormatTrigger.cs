/*
 * Trigger type for bad integer formats; it adds no behaviour to DataPropertyBadFormatTrigger.
 */
using Inject.Models.Runtime;
using Framework.Application.Data;
using Framework.Converters;

namespace Inject.Runtime
{
    public class DataPropertyBadIntegerFormatTrigger : DataPropertyBadFormatTrigger
    {
        public DataPropertyBadIntegerFormatTrigger(string label, int priority, DataProperty property, IConverter converter, object defaultValue)
            : base(label, priority, property, converter, defaultValue)
        {

        }
    }
}
