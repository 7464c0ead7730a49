using System.Collections.Generic;
using Framework.Application.Infrastructure;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a runtime workflow plan definition.
	/// </summary>
	public interface IWorkflowPlan
	{
		IList<IWorkflowPlanItem> Items { get; }

		/// <summary>
		/// Selects the plan item related to the given logged event.
		/// </summary>
		void Select(ILoggableEvent evt);
	}
}
