/*
 * A trigger for a data source mapping with no extra state. Cloning goes through DoClone to the
 * base copy constructor, which keeps the mapping Uid and clones the trigger.
 */
using System.Xml.Serialization;

using Framework.Application.Data;
using Framework.Collections;

namespace Inject.Models.Runtime
{
    public class DataSourcePhaseTrigger : DataActivityTrigger<DataSource, DataSourceMapping>
    {
        protected DataSourcePhaseTrigger(DataSourcePhaseTrigger original)
            : base(original)
        {
        }

        protected DataSourcePhaseTrigger()
        {
        }

        protected override Operation DoClone()
        {
            return new DataSourcePhaseTrigger(this);
        }
    }
}
