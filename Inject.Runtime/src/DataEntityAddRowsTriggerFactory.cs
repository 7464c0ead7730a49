/*
 * MEF-exported factory that creates DataEntityAddRowsTrigger from a mapping trigger's stored
 * arguments. Accept offers it only for insertable mappings with a primary key. Create reads Count
 * and Random directly and derives the effective auto-increment flag from both the mapping and the
 * argument.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Framework.Reflection;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Target", typeof(DataEntityAddRowsTrigger))]
    [ExportMetadata("Type", TriggerType.Extract)]
    [ExportMetadata("Name", "Entity Add Rows Trigger")]
    [ExportMetadata("Id", "DDB73796-9F57-48EF-BF19-F3EE93C21ECA")]
    public class DataEntityAddRowsTriggerFactory : TriggerFactory<DataEntityAddRowsTrigger, DataEntity, DataEntityMapping>
    {
        /// <summary>
        /// Argument keys, also handed to the base constructor as the trigger's argument names.
        /// </summary>
        public const String Count = "Count";

        public const String Random = "Random";

        public const String AutoIncrement = "AutoIncrement";

        public DataEntityAddRowsTriggerFactory() : base(Properties.Resources.EntityAddRowsTrigger, @"/Inject.Runtime;component/Assets/Images/trigger-addrows.png", 1, new String[] { Count, Random, AutoIncrement }, null, TriggerTask.Create, TriggerEvent.Insertion)
        {
        }

        /// <summary>
        /// True only when the mapping has an integer, auto-incrementing primary key and the
        /// AutoIncrement argument is true. The argument is read only when such a key exists, and it
        /// is unboxed directly, so it must hold a bool. For example, a string key with the argument
        /// true yields false.
        /// </summary>
        private Boolean GetAutoIncrement(MappingElementTrigger<DataEntity, DataEntityMapping> trigger)
        {
            return (trigger.Element as DataEntityMapping).Properties.Any(p => p.IsPrimaryKey && p.AutoIncrement && p.PropertyType.IsInteger()) && (bool)trigger.Arguments[AutoIncrement];
        }

        /// <summary>
        /// The isAuto flag does not affect the result.
        /// </summary>
        public override Boolean Accept(DataEntityMapping mapping, Boolean isAuto)
        {
            if (mapping.CanInsert)
            {
                // Requires at least one primary key property; a mapping that can insert but has no
                // key is rejected.
                return mapping.Properties.Any(p => p.IsPrimaryKey);
            }

            return false;
        }

        public override Trigger<DataEntity> Create(MappingElementTrigger<DataEntity, DataEntityMapping> trigger, DataEntity entity, DataEntityMapping mapping)
        {
            return new DataEntityAddRowsTrigger(Name, trigger.Priority, entity, trigger.GetArgument<Int32>(Count), trigger.GetArgument<Boolean>(Random), GetAutoIncrement(trigger));
        }
    }
}
