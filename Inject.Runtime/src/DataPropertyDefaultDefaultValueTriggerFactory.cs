/*
 * Registers a factory for property-default mappings that builds DataPropertyDefaultValueTrigger
 * instances. They run after selection when the source completes. The factory takes no arguments
 * and is marked Auto.
 */
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;

namespace Inject.Runtime
{
	[Export(typeof(ITriggerFactory))]
	[ExportMetadata("Id", "1B14BE17-3454-47FC-9AAA-34A4CCD12ED0")]
	[ExportMetadata("Name", "Property Default Value Trigger")]
	[ExportMetadata("Type", TriggerType.PropertyDefault)]
	[ExportMetadata("Target", typeof(DataPropertyDefaultValueTrigger))]
	public class DataPropertyDefaultDefaultValueTriggerFactory : TriggerFactory<DataPropertyDefaultValueTrigger, DataProperty, DataPropertyDefault>
	{
		public DataPropertyDefaultDefaultValueTriggerFactory() :
			base(Resources.DefaultValueTriggerName, "/Inject.Runtime;component/Assets/Images/trigger-default.png", 1, new string[] {}, null, TriggerTask.SourceComplete, TriggerEvent.AfterSelection)
		{
		}

		public override bool Accept(DataPropertyDefault mapping, bool isAuto)
		{
			// Accepts only writable, non-nullable properties whose mapping has no default value.
			// So for an accepted mapping, Create passes a null default and the trigger falls back
			// to the property's own GetDefault.
			return !mapping.IsReadOnly && !mapping.IsNullable && mapping.DefaultValue == null;
		}

		public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyDefault> trigger, DataProperty property, DataPropertyDefault mapping)
		{
			// No condition variable is passed, so the written value comes only from the default.
			return new DataPropertyDefaultValueTrigger(Name, trigger.Priority, property, mapping.DefaultValue);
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
