/*
 * A trigger for a data property mapping that adds no state of its own. DoClone copies it through
 * the base constructor, which keeps the mapping Uid and clones the trigger.
 */
using System.Xml.Serialization;

using Framework.Application.Data;
using Framework.Collections;

namespace Inject.Models.Runtime
{
    public class DataPropertyPhaseTrigger : DataActivityTrigger<DataProperty, DataPropertyMapping>
    {
        protected DataPropertyPhaseTrigger(DataPropertyPhaseTrigger original)
            : base(original)
        {
        }

        protected DataPropertyPhaseTrigger()
        {

        }

        protected override Operation DoClone()
        {
            return new DataPropertyPhaseTrigger(this);
        }
    }
}
