/*
 * Fans one input out to several pipeline stages. It starts every child once, hands each accepted
 * item to all of them in list order, and on completion reports a combined status.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Framework.Messaging
{
	public class ConcurrentStage<T> : IPipelineStage<T>
	{
		private readonly List<IPipelineStage<T>> _Stages;
		private List<IPipelineStage<T>> Stages
		{
			get { return _Stages; }
		}

		public ConcurrentStage(IEnumerable<IPipelineStage<T>> stages)
		{
			this._Stages = new List<IPipelineStage<T>>(stages);
			this.Status = TaskStatus.WaitingForActivation;
		}

		private TaskStatus Status { get; set; }

		public virtual void Start(CancellationTokenSource cancellation)
		{
			if(this.Status==TaskStatus.WaitingForActivation)
			{
				this.Stages.ForEach(s => s.Start(cancellation));
				this.Status = TaskStatus.Running;
			}
		}

		public void Accept(T context)
		{
			// Items arriving before Start are dropped.
			if(this.Status==TaskStatus.Running)
				this.Stages.ForEach(s => s.Accept(context));
		}

		public TaskStatus Complete()
		{
			if(this.Status==TaskStatus.Running)
				this.Status = TaskStatus.RanToCompletion;
			foreach(var stage in this.Stages)
			{
				var status = stage.Complete();
				// The last child that did not run to completion decides the result; for example,
				// child results RanToCompletion, Faulted and Canceled give Canceled.
				if(status!=TaskStatus.RanToCompletion)
					this.Status = status;
			}
			return this.Status;
		}
	}
}
