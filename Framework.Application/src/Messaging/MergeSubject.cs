/*
 * A subject that folds every incoming value into one running value using the accumulator given at
 * construction, and replays that value to each new subscriber. Once OnCompleted or OnError has
 * run, the observer list is cleared and later values are ignored. Late subscribers then get only
 * the terminal notification. State changes happen under a lock on the observer list.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace Framework.Messaging
{
	public class MergeSubject<T> : ISubject<T>, ISubject<T, T>
	{
		private readonly Func<T, T, T> accumulator;
		private readonly List<IObserver<T>> observers = new List<IObserver<T>>();
		private Exception exception;
		private bool isStopped;
		private T value;
		private bool hasValue;

		public MergeSubject(Func<T, T, T> accumulator)
		{
			this.accumulator = accumulator;
		}

		public void OnCompleted()
		{
			IObserver<T>[] copy = null;
			lock(this.observers)
				if(!this.isStopped)
				{
					copy = this.observers.ToArray();
					this.observers.Clear();
					this.isStopped = true;
				}
			if(copy != null)
			{
				foreach(var observer in copy)
				{
					observer.OnCompleted();
				}
			}
		}

		public void OnError(Exception exception)
		{
			if(exception is null)
			{
				throw new ArgumentNullException(nameof(exception));
			}

			IObserver<T>[] copy = null;
			lock(this.observers)
				if(!this.isStopped)
				{
					copy = this.observers.ToArray();
					this.observers.Clear();
					this.isStopped = true;
					this.exception = exception;
				}
			if(copy != null)
			{
				foreach(var observer in copy)
				{
					observer.OnError(exception);
				}
			}
		}

		public void OnNext(T value)
		{
			IObserver<T>[] copy = null;

			lock(this.observers)
				if(!this.isStopped)
				{
					// The first value is stored as is and later ones are combined; for example,
					// with (a, b) => a + b, the values 2 then 3 leave 5 stored.
					if(hasValue)
					{
						this.value = this.accumulator(this.value, value);
					}
					else
					{
						this.value = value;
						hasValue = true;
					}
					copy = this.observers.ToArray();
				}
			if(copy != null)
			{
				foreach(var observer in copy)
				{
					// Current observers get the incoming value itself, called on a snapshot
					// outside the lock. The accumulated value is sent only on Subscribe.
					observer.OnNext(value);
				}
			}
		}


		public IDisposable Subscribe(IObserver<T> observer)
		{
			if(observer is null)
			{
				throw new ArgumentNullException(nameof(observer));
			}

			lock(this.observers)
				if(!this.isStopped)
				{
					this.observers.Add(observer);
					// This replay runs inside the lock.
					if(hasValue)
						observer.OnNext(value);
					return new Subscription(this, observer);
				}
			// Reached only after a stop: an error stop replays the error, and any other stop
			// replays completion.
			if(this.exception != null)
			{
				observer.OnError(this.exception);
			}
			else
			{
				observer.OnCompleted();
			}
			return Disposable.Empty;
		}

		#region Subscription

		/// <summary>
		/// Represents a Subscription for Observer
		/// </summary>
		private class Subscription : IDisposable
		{
			private IObserver<T> observer;
			private readonly MergeSubject<T> subject;

			public Subscription(MergeSubject<T> subject, IObserver<T> observer)
			{
				this.subject = subject;
				this.observer = observer;
			}

			public void Dispose()
			{
				// The observer is checked again under the lock, so two Dispose calls remove it
				// only once.
				if(this.observer != null)
					lock(this.subject.observers)
						if(this.observer != null)
						{
							this.subject.observers.Remove(this.observer);
							this.observer = null;
						}
			}
		}
		#endregion
	}
}
