/*
 * A command item that reports itself as a toggle. Every constructor passes its arguments unchanged
 * to the matching CommandItem<T> constructor, so IsToggle is the only difference from the base.
 */
using Framework.Application.Infrastructure;
using System;
using System.Windows.Input;

namespace Framework.Interactivity
{
	public class ToggleCommandItem<T> : CommandItem<T>
	{
		/// <summary>
		/// Fixed to true for every instance, whatever the command or parameter.
		/// </summary>
		public override bool IsToggle
		{
			get { return true; }
		}

		/// <summary>
		/// The overloads come in three groups (with key tip and tooltip, with image only, with text
		/// only). Each group offers a parameter delegate, a fixed parameter or neither.
		/// </summary>
		public ToggleCommandItem(string text, string image, string keyTip, string toolTip, ICommand command, Func<T> parameterDelegate)
			: base(text, image, keyTip, toolTip, command, parameterDelegate)
		{ }

		public ToggleCommandItem(string text, string image, string keyTip, string toolTip, ICommand command, T parameter)
			: base(text, image, keyTip, toolTip, command, parameter)
		{ }

		public ToggleCommandItem(string text, string image, string keyTip, string toolTip, ICommand command)
			: base(text, image, keyTip, toolTip, command)
		{ }

		public ToggleCommandItem(string text, string image, ICommand command, Func<T> parameterDelegate)
			: base(text, image, command, parameterDelegate)
		{ }

		public ToggleCommandItem(string text, string image, ICommand command, T parameter)
			: base(text, image, command, parameter)
		{ }

		public ToggleCommandItem(string text, string image, ICommand command)
			: base(text, image, command)
		{ }

		public ToggleCommandItem(string text, ICommand command, Func<T> parameterDelegate)
			: base(text, command, parameterDelegate)
		{ }

		public ToggleCommandItem(string text, ICommand command, T parameter)
			: base(text, command, parameter)
		{ }

		public ToggleCommandItem(string text, ICommand command)
			: base(text, command)
		{ }

	}
}
