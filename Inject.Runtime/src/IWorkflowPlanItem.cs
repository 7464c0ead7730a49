using System;
using System.Collections.Generic;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a workflow plan item.
	/// </summary>
	public interface IWorkflowPlanItem
	{
		/// <summary>
		/// Returns the children collection of the current <see cref="IWorkflowPlanItem"/> instance.
		/// </summary>
		IList<IWorkflowPlanItem> Children { get; }

		/// <summary>
		/// Returns the parent of the current <see cref="IWorkflowPlanItem"/> instance.
		/// </summary>
		IWorkflowPlanItem Parent { get; set; }

		/// <summary>
		/// Pack URI of the icon shown for this item.
		/// </summary>
		string IconPackUri { get; }

		bool Expanded { get; set; }

		bool Selected { get; set; }

		/// <summary>
		/// Stable identifier of the item, independent of its Parent and Children links.
		/// </summary>
		Guid Uid { get; }
	}
}
