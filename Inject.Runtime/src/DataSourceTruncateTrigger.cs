/*
 * Defines a trigger that, before the source-complete action, deletes data across the whole source
 * through a data manipulation built from its schema.
 */
using System;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Providers;

namespace Inject.Runtime
{
	public class DataSourceTruncateTrigger : Trigger<DataSource>
	{
		public DataSourceTruncateTrigger(string label, int priority, DataSource source)
			: base(source, TriggerTask.SourceComplete, TriggerEvent.BeforeAction, label, priority)
		{
		}

		protected override void Action(DataSource source, object sender, object arg)
		{
			// A fresh DataSource sharing only name, identifier and connection is filled with
			// schema. Its topologically sorted result then feeds the data manipulation that
			// performs the delete.
			var target = new DataSource { Name = source.Name, Identifier = source.Identifier, Connection = source.Connection };
			DataSourceSchemaProvider.GetSchema(target);
			IDataManipulation dataAdapter = DataManipulationFactory.Create(target.TopologicalSort(false));
			dataAdapter.Delete();
		}
	}
}
