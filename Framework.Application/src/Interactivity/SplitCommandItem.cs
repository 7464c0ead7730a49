/*
 * Groups child command items under one parent that has no command, parameter or parameter delegate
 * of its own.
 */
using Framework.Application.Infrastructure;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Framework.Interactivity
{
	public class SplitCommandItem<T> : CommandItem<T>, ISplitCommandItem<T>
	{
		/// <summary>
		/// The casts on null and default(T) select one base constructor among its overloads.
		/// Children are added in the given order.
		/// </summary>
		public SplitCommandItem(string text, string image, string keyTip, string toolTip, IEnumerable<CommandItem<T>> children)
			: base(text, image, keyTip, toolTip, (ICommand)null, default(T), (Func<T>)null)
		{
			foreach(ICommandItem<T> command in children)
				this.Children.Add(command);
		}

		public SplitCommandItem(string text, IEnumerable<CommandItem<T>> children)
			: this(text, null, null, null, children) { }

	}
}
