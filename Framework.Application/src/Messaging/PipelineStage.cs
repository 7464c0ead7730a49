/*
 * One stage of a queued pipeline. Accepted items go into a blocking queue, and a long-running task
 * takes them off and runs the derived Process step. Each item that runs to completion is passed on
 * to the next stage. Complete stops intake, waits for this stage to drain, then completes the next
 * stage.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Framework.Messaging
{
	public abstract class PipelineStage<T> : IPipelineStage<T>
	{
		private readonly BlockingCollection<T> _Queue;
		private readonly IPipelineStage<T> _NextStage;

		public PipelineStage(BlockingCollection<T> queue, IPipelineStage<T> nextStage)
		{
			this._Queue = queue;
			this._NextStage = nextStage;
			this.Status = TaskStatus.WaitingForActivation;
		}

		public PipelineStage(BlockingCollection<T> queue)
			: this(queue, null)
		{ }

		public PipelineStage(IPipelineStage<T> nextStage)
			: this(new BlockingCollection<T>(), nextStage)
		{ }

		public PipelineStage()
			: this((IPipelineStage<T>)null)
		{ }

		protected abstract TaskStatus Process(T item, CancellationTokenSource cancellation);

		protected virtual void StartProcessing(CancellationTokenSource cancellation)
		{
			this.Consume(cancellation);
		}

		protected void Consume(CancellationTokenSource cancellation)
		{
			// Cancelling the token makes this enumeration throw OperationCanceledException, which
			// ends the task.
			foreach(var item in this.Queue.GetConsumingEnumerable(cancellation.Token))
			{
				// An item whose Process step does not report RanToCompletion is not forwarded, and
				// its status becomes the stage's status.
				var status = this.Process(item, cancellation);
				if(status==TaskStatus.RanToCompletion)
				{
					if(this.NextStage!=null)
						this.NextStage.Accept(item);
				}
				else
				{
					this.Status = status;
				}
			}
		}

		public TaskStatus Status { get; private set; }
		private Task StageTask { get; set; }
		private BlockingCollection<T> Queue
		{
			get { return _Queue; }
		}
		private IPipelineStage<T> NextStage
		{
			get { return _NextStage; }
		}
		public void Start(CancellationTokenSource cancellation)
		{
			if(this.Status == TaskStatus.WaitingForActivation)
			{
				// The next stage starts first so that it can accept items as soon as this one
				// forwards any.
				if(this.NextStage != null)
					this.NextStage.Start(cancellation);
				var factory = new TaskFactory(TaskCreationOptions.LongRunning, TaskContinuationOptions.None);
				this.StageTask = factory.StartNew(() => this.StartProcessing(cancellation));
				this.Status = TaskStatus.Running;
			}
		}

		public void Accept(T context)
		{
			// Items are dropped before Start and after Complete has called CompleteAdding.
			if(this.Status != TaskStatus.WaitingForActivation && !this.Queue.IsAddingCompleted)
				this.Queue.Add(context);
		}

		public TaskStatus Complete()
		{
			if(this.Status == TaskStatus.Running)
				this.Status = TaskStatus.RanToCompletion;
			this.Queue.CompleteAdding();
			// Start must run before this, since StageTask is set only there. The wait returns once
			// the consumer has emptied the queue.
			this.StageTask.Wait();
			if(this.NextStage != null)
			{
				// A failure of this stage is kept, whatever the next stage reports.
				var status = this.NextStage.Complete();
				if(status != TaskStatus.RanToCompletion)
					this.Status = status;
			}
			return this.Status;
		}
	}
}
