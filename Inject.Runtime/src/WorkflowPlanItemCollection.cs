/*
 * An observable list of plan items that sets each inserted item's Parent to the owner given to the
 * constructor.
 */
using System.Collections.ObjectModel;

namespace Inject.Runtime
{
	public class WorkflowPlanItemCollection : ObservableCollection<IWorkflowPlanItem>
	{
		private readonly IWorkflowPlanItem _Parent;
		IWorkflowPlanItem Parent
		{
			get
			{
				return _Parent;
			}
		}

		public WorkflowPlanItemCollection(IWorkflowPlanItem parent)
		{
			_Parent = parent;
		}

		protected override void InsertItem(int index, IWorkflowPlanItem item)
		{
			base.InsertItem(index, item);

			// Null items are stored but get no parent.
			if (item != null)
				item.Parent = Parent;
		}
	}
}
