using System;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents an <see cref="IWorkflowPlanItem"/> instance that contains its type 
	/// information for trigger plan items.
	/// </summary>
	public interface ITriggerPlanItem : IWorkflowPlanItem
	{
		/// <summary>
		/// Returns the <see cref="Type"/> information of the plan item.
		/// </summary>
		Type Type { get; }
	}
}
