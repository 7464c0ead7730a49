/*
 * MEF-exported factory that creates DataEntityDefaultValuesTrigger. The trigger's value set is
 * taken from the stored Values argument, and the factory is offered for every mapping.
 */
using System;
using Inject.Models.Runtime;
using Framework.Application.Data;
using System.ComponentModel.Composition;
using Inject.Models.Modeler;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Target", typeof(DataEntityDefaultValuesTrigger))]
    [ExportMetadata("Type", TriggerType.Extract)]
    [ExportMetadata("Name", "Entity Default Values Trigger")]
    [ExportMetadata("Id", "DC2E25DD-810B-4B06-9406-0F30A5B8C04E")]
    public class DataEntityDefaultValuesTriggerFactory : TriggerFactory<DataEntityDefaultValuesTrigger, DataEntity, DataEntityMapping>
    {
        /// <summary>
        /// Argument key under which the ClassifierDefaultValues object is stored. It is also the
        /// only argument name passed to the base.
        /// </summary>
        public const String Values = "Values";

        public DataEntityDefaultValuesTriggerFactory() : base(Properties.Resources.EntityDefaultValuesTriggerName, @"/Inject.Runtime;component/Assets/Images/trigger-default.png", 1, new String[] { Values }, null, TriggerTask.Create, TriggerEvent.Before)
        {
        }

        /// <summary>
        /// Yields null when the stored argument holds some other type.
        /// </summary>
        private ClassifierDefaultValues GetValues(MappingElementTrigger<DataEntity, DataEntityMapping> trigger)
        {
            return trigger.Arguments[Values] as ClassifierDefaultValues;
        }

        /// <summary>
        /// Accepts every mapping, whatever its insert or delete rights and whatever isAuto is.
        /// </summary>
        public override Boolean Accept(DataEntityMapping mapping, Boolean isAuto)
        {
            return true;
        }

        public override Trigger<DataEntity> Create(MappingElementTrigger<DataEntity, DataEntityMapping> trigger, DataEntity entity, DataEntityMapping mapping)
        {
            return new DataEntityDefaultValuesTrigger(Name, trigger.Priority, entity, GetValues(trigger));
        }
    }
}
