/*
 * Builds DataEntityDeleteRowsTrigger instances that carry a DataFilter taken from the Filters
 * argument. The base factory is not exported and its constructor is protected. Two exported
 * subclasses fix when the trigger runs: one at the PreProcess task and After event, the other at
 * the Create task and Insertion event. Both share the same Name metadata and differ in Id, and
 * both are offered only for mappings that allow deletion.
 */
using System;
using Inject.Models.Runtime;
using Framework.Application.Data;
using System.ComponentModel.Composition;

namespace Inject.Runtime
{
    public class DataEntityDeleteRowsTriggerFactory : TriggerFactory<DataEntityDeleteRowsTrigger, DataEntity, DataEntityMapping>
    {
        public const String Filters = "Filters";

        /// <summary>
        /// The task and event given here are the ones Create hands to each trigger.
        /// </summary>
        protected DataEntityDeleteRowsTriggerFactory(TriggerTask task, TriggerEvent evt) : base(Properties.Resources.EntityDeleteRowsTrigger, @"/Inject.Runtime;component/Assets/Images/trigger-deleterows.png", 1, new String[] { Filters }, null, task, evt)
        {
        }

        /// <summary>
        /// Yields null when the stored argument is not a DataFilter.
        /// </summary>
        private DataFilter GetFilter(MappingElementTrigger<DataEntity, DataEntityMapping> trigger)
        {
            return trigger.Arguments[Filters] as DataFilter;
        }

        /// <summary>
        /// Depends only on the mapping's delete right; isAuto is ignored.
        /// </summary>
        public override Boolean Accept(DataEntityMapping mapping, Boolean isAuto)
        {
            return mapping.CanDelete;
        }

        public override Trigger<DataEntity> Create(MappingElementTrigger<DataEntity, DataEntityMapping> trigger, DataEntity entity, DataEntityMapping mapping)
        {
            // Task and Event reflect the subclass that built this factory. A trigger from the load
            // factory therefore runs at PreProcess/After.
            return new DataEntityDeleteRowsTrigger(Name, trigger.Priority, Task, Event, entity, GetFilter(trigger));
        }
    }

    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Target", typeof(DataEntityDeleteRowsTrigger))]
    [ExportMetadata("Type", TriggerType.Extract)]
    [ExportMetadata("Name", "Entity Delete Rows Trigger")]
    [ExportMetadata("Id", "9B52B005-1FEA-4D7F-9C5E-5D062F6AC470")]
    public class DataEntityLoadDeleteRowsTriggerFactory : DataEntityDeleteRowsTriggerFactory
    {
        /// <summary>
        /// Runs the delete after the preprocessing step.
        /// </summary>
        public DataEntityLoadDeleteRowsTriggerFactory() : base(TriggerTask.PreProcess, TriggerEvent.After)
        {
        }
    }

    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Target", typeof(DataEntityDeleteRowsTrigger))]
    [ExportMetadata("Type", TriggerType.Extract)]
    [ExportMetadata("Name", "Entity Delete Rows Trigger")]
    [ExportMetadata("Id", "EBDC7035-3960-4790-B2DE-BCD491B85E05")]
    public class DataEntityExtractDeleteRowsTriggerFactory : DataEntityDeleteRowsTriggerFactory
    {
        /// <summary>
        /// Runs the delete at insertion during the Create task.
        /// </summary>
        public DataEntityExtractDeleteRowsTriggerFactory() : base(TriggerTask.Create, TriggerEvent.Insertion)
        {
        }
    }
}
