/*
 * Base class that raises PropertyChanged for one name, for several names, or for a property chosen
 * by a lambda expression, and drops all subscribers on Dispose.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using Framework.Reflection;

namespace Framework
{
	public class ObservableObject : INotifyPropertyChanged, IDisposable
	{
		public virtual event
			PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(
			PropertyChangedEventArgs eventArgs)
		{
			// With no subscribers the event is null, so raising is skipped.
			if (PropertyChanged != null)
				PropertyChanged(this, eventArgs);
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		protected void RaisePropertyChanged(
			IEnumerable<string> propertyNames)
		{
			// Raises one separate event per name, in enumeration order.
			foreach (var propertyName in propertyNames)
				RaisePropertyChanged(propertyName);
		}

		protected void RaisePropertyChanged<T>(
			Expression<Func<T>> propertyExpression)
		{
			string propertyName = ReflectionExpressions
				.GetPropertyName<T>(propertyExpression);
			RaisePropertyChanged(propertyName);
		}

		public virtual void Dispose()
		{
			// Clearing the event releases every handler, so later raises do nothing until someone
			// subscribes again.
			PropertyChanged = null;
		}
	}
}
