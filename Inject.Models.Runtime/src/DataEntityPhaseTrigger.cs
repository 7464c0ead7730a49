/*
 * A data entity trigger that also carries classifier default values. Its copy constructor clones
 * Defaults only when they are present, so a null stays null. DoClone sends base-typed cloning
 * here, so the copy keeps this subtype and its defaults.
 */
using System.Xml.Serialization;

using Framework.Application.Data;
using Framework.Collections;
using Inject.Models.Modeler;

namespace Inject.Models.Runtime
{
    public class DataEntityPhaseTrigger : DataActivityTrigger<DataEntity, DataEntityMapping>
    {
        public ClassifierDefaultValues Defaults { get; set; }

        protected DataEntityPhaseTrigger(DataEntityPhaseTrigger original)
            : base(original)
        {
            if (original.Defaults != null)
            {
                Defaults = original.Defaults.Clone();
            }
        }

        protected DataEntityPhaseTrigger()
        {

        }

        protected override Operation DoClone()
        {
            return new DataEntityPhaseTrigger(this);
        }
    }
}
