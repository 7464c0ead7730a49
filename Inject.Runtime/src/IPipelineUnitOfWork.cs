/*
 * Declares a disposable pipeline unit of work whose start reports a TaskStatus.
 */
using System;
using System.Threading.Tasks;

namespace Inject.Runtime
{
	public interface IPipelineUnitOfWork : IDisposable
	{
		TaskStatus Start();
	}
}
