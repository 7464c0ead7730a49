/*
 * Base task whose Status starts as WaitingForActivation and becomes Running on Start; subclasses
 * may set Status and override Start and Dispose.
 */
using System.Threading.Tasks;

using Framework.Application.Infrastructure;

namespace Inject.Runtime
{
    public abstract class TaskUnit : ITask
    {
        public TaskStatus Status
        {
            get;
            protected set;
        }

        public TaskUnit()
        {
            this.Status = TaskStatus.WaitingForActivation;
        }

        public virtual void Start(System.Threading.CancellationTokenSource cancellation)
        {
            // A repeated Start leaves Status at Running.
            if (this.Status != TaskStatus.Running)
            {
                this.Status = TaskStatus.Running;
            }
        }

        public virtual void Dispose()
        { }
    }
}
