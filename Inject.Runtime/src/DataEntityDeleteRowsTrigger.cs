/*
 * Defines a trigger that deletes the rows of a data entity that match a filter. The first
 * constructor runs it before the source-complete action, and the second lets the caller choose the
 * task and event.
 */
using Framework.Application.Data;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
	public class DataEntityDeleteRowsTrigger : Trigger<DataEntity>
	{
		private readonly DataFilter _Filter;
		DataFilter Filter
		{
			get
			{
				return _Filter;
			}
		}

		public DataEntityDeleteRowsTrigger(string label, int priority, DataEntity entity, DataFilter filter)
			: base(entity, TriggerTask.SourceComplete, TriggerEvent.BeforeAction, label, priority)
		{
			_Filter = filter;
		}

		public DataEntityDeleteRowsTrigger(string label, int priority, TriggerTask task, TriggerEvent evt, DataEntity entity, DataFilter filter)
			: base(entity, task, evt, label, priority)
		{
			_Filter = filter;
		}

		protected override void Action(DataEntity entity, object sender, object arg)
		{
			// The sender must be an IDataAdapter; a null sender or any other type makes the action
			// do nothing.
			IDataAdapter adapter = sender as IDataAdapter;
			if (adapter != null)
			{
				// The filter is built into an expression bound to this entity before the adapter
				// deletes.
				adapter.Delete(DataFilterExpressionBuilder.Build(entity, Filter));
			}
		}	
	}
}
