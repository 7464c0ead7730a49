using System;
using System.Threading;
using System.Threading.Tasks;
using Framework.Application.Infrastructure;

namespace Inject.Runtime
{
	/// <summary>
	/// Represents a <see cref="Task"/> representable workflow unit.
	/// </summary>
	public interface ITask : ILoggable, IDisposable
	{
		TaskStatus Status { get; }

		/// <summary>
		/// The caller owns the cancellation source and can cancel the task through it.
		/// </summary>
		void Start(CancellationTokenSource cancellation);
	}
}
