/*
 * Registers a factory for source mappings that builds DataSourceTruncateTrigger instances, run
 * before the source-complete action. It takes no arguments, and it offers the trigger only when
 * the mapping connection's data manipulation reports that it can delete.
 */
using System;
using System.ComponentModel.Composition;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using Inject.Providers;

namespace Inject.Runtime
{
	[Export(typeof(ITriggerFactory))]
	[ExportMetadata("Id", "0164AE4E-49A4-46A7-9EBD-A6676D4AF710")]
	[ExportMetadata("Name", "Source Truncate Trigger")]
	[ExportMetadata("Type", TriggerType.Source)]
	[ExportMetadata("Target", typeof(DataSourceTruncateTrigger))]
	public class DataSourceTruncateTriggerFactory : TriggerFactory<DataSourceTruncateTrigger, DataSource, DataSourceMapping>
	{
		public DataSourceTruncateTriggerFactory() :
			base(Resources.SourceTruncateTrigger, "/Inject.Runtime;component/Assets/Images/trigger-datasourcetruncate.png", 3, new string[] {}, null, TriggerTask.SourceComplete, TriggerEvent.BeforeAction)
		{
		}

		public override bool Accept(DataSourceMapping mapping, bool isAuto)
		{
			// A throwaway DataSource that carries only the mapping's connection is enough to ask
			// the manipulation factory whether deletes are supported.
			return DataManipulationFactory.Create(new DataSource() { Connection = mapping.Connection }).CanDelete;
		}

		public override Trigger<DataSource> Create(MappingElementTrigger<DataSource, DataSourceMapping> trigger, DataSource source, DataSourceMapping mapping)
		{
			// The trigger keeps only the source; the mapping is not used.
			return new DataSourceTruncateTrigger(Name, trigger.Priority, source);
		}
	}
}
