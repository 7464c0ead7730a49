/*
 * Registers a factory for property mappings that builds DataPropertyDefaultValueTrigger instances
 * from the mapping trigger's Default and Variable arguments. The triggers run after selection when
 * the source completes.
 */
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
    [Export(typeof(ITriggerFactory))]
    [ExportMetadata("Id", "19B673F2-826C-471C-8E2B-DEC275E623E8")]
    [ExportMetadata("Name", "Property Default Value Trigger")]
    [ExportMetadata("Type", TriggerType.Property)]
    [ExportMetadata("Target", typeof(DataPropertyDefaultValueTrigger))]
    public class DataPropertyDefaultValueTriggerFactory : TriggerFactory<DataPropertyDefaultValueTrigger, DataProperty, DataPropertyMapping>
    {
        public const string Default = "Default";
        /// <summary>
        /// Unlike Default, this key is absent from the argument list given to the base constructor;
        /// it is read only in GetVariable.
        /// </summary>
        public const string Variable = "Variable";

        public DataPropertyDefaultValueTriggerFactory() :
            base(Resources.DefaultValueTriggerName, "/Inject.Runtime;component/Assets/Images/trigger-default.png", 1, new string[] { Default }, null, TriggerTask.SourceComplete, TriggerEvent.AfterSelection)
        {
        }

		ConditionVariable GetVariable(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger)
		{
			return trigger.GetArgument<ConditionVariable>(Variable);
		}

        public override bool Accept(DataPropertyMapping mapping, bool isAuto)
        {
            // For automatic setup, only writable, non-nullable properties without a mapping
            // default qualify. A trigger added by hand only needs the property to be writable.
            return
                isAuto ?
                !mapping.IsReadOnly && !mapping.IsNullable && mapping.DefaultValue == null :
                !mapping.IsReadOnly;
        }

        public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty property, DataPropertyMapping mapping)
        {
            // Arguments[Default] is passed as-is. When it is null, the trigger uses the property's
            // GetDefault, and a null variable leaves only the default in play.
            return new DataPropertyDefaultValueTrigger(Name, trigger.Priority, property, trigger.Arguments[Default], GetVariable(trigger));
        }

        public override bool Auto
        {
            get
            {
                return true;
            }
        }
    }
}
