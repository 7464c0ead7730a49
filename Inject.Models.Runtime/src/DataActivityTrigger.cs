/*
 * Ties one mapping-element trigger to a mapping, which it stores by Uid; whether it blocks is read
 * from the trigger's factory. The XmlInclude attributes let XmlSerializer write and read the three
 * subclasses through this base type.
 */
using Framework.Application.Data;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
    [XmlInclude(typeof (DataSourcePhaseTrigger))]
    [XmlInclude(typeof (DataEntityPhaseTrigger))]
    [XmlInclude(typeof (DataPropertyPhaseTrigger))]
    public class DataActivityTrigger<TTarget, TMapping> : Operation, IDataActivityTrigger<TTarget, TMapping>
        where TTarget : class, IDataElement
        where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
        public System.Guid MappingUid { get; set; }

        public MappingElementTrigger<TTarget, TMapping> Trigger { get; set; }

        public override bool IsBlocking
        {
            get { return Trigger.Factory.IsBlocking; }
        }

        public DataActivityTrigger(TriggeredMappingElement<TTarget, TMapping> mapping, MappingElementTrigger<TTarget, TMapping> trigger)
        {
            // The trigger is pointed at the mapping before it is stored.
            trigger.Element = mapping;
            MappingUid = mapping.Uid;
            Trigger = trigger;
        }

        public DataActivityTrigger(DataActivityTrigger<TTarget, TMapping> original)
        {
            MappingUid = original.MappingUid;
            Trigger = original.Trigger.Clone();
        }

        /// <summary>
        /// Leaves Trigger null, so Trigger must be assigned before IsBlocking is read.
        /// </summary>
        public DataActivityTrigger()
        {

        }
    }
}
