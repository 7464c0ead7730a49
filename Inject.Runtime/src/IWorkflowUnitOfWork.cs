using System.Threading;
using System.Threading.Tasks;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a runtime unit of work definition to run solution instances.
	/// </summary>
	public interface IWorkflowUnitOfWork
	{
		/// <summary>
		/// Returns the <see cref="TaskStatus"/> of the current <see cref="ITask"/> instance.
		/// </summary>
		TaskStatus Status { get; }

		/// <summary>
		/// Performs the data extraction and workflow execution.
		/// </summary>
		/// <returns>Returns 'True' in case of successful execution, otherwise returns 'False'.</returns>
		bool Extract(CancellationTokenSource cancellation);

		/// <summary>
		/// Performs the data load and final workflow execution.
		/// </summary>
		/// <returns>Returns 'True' in case of successful execution, otherwise returns 'False'.</returns>
		bool Load(CancellationTokenSource cancellation);
	}
}
