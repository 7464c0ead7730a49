using System;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents an <see cref="IWorkflowPlanItem"/> instance that contains its type 
	/// information for transform plan items.
	/// </summary>
	public interface ITransformPlanItem : IWorkflowPlanItem
	{
		/// <summary>
		/// Returns the <see cref="Type"/> information of the plan item.
		/// </summary>
		Type Type { get; }
	}
}
