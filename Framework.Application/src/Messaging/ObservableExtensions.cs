/*
 * Shares one source subscription through a MergeSubject, so late subscribers first receive the
 * accumulated value.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Framework.Messaging
{
	public static class ObservableExtensions
	{
		public static IConnectableObservable<T> Publish<T>(this IObservable<T> source, Func<T, T, T> accumulator)
		{
			return source.Multicast(new MergeSubject<T>(accumulator));
		}
	}
}
