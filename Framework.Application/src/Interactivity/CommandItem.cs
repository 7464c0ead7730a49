/*
 * A list item that carries a command, its parameter, enabled and checked flags, and child items.
 * The parameter is either fixed at construction or produced by a delegate on each read. Every
 * public constructor fills the text fields it does not take with null and ends in the protected
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows.Input;
using Framework.Application.Infrastructure;

namespace Framework.Interactivity
{
	/// <summary>
	/// Defines a simple object that holds a command and commandparameter data.
	/// </summary>
	public class CommandItem<T> : ListItem, ICommandItem<T>
	{
		#region Fields

		private readonly ICommand _Command;
		private readonly Func<T> _ParameterDelegate;
		private readonly T _Parameter;
		private bool _Enabled;
		private bool _Checked;

		#endregion

		#region Properties

		public ICommand Command
		{
			get { return _Command; }
		}

		public T Parameter
		{
			// A supplied delegate takes precedence over the stored value and runs on every read,
			// so the result can reflect current state. If neither is given, the result is
			// default(T).
			get { return (_ParameterDelegate != null) ? _ParameterDelegate() : _Parameter; }
		}

		public bool Enabled
		{
			get { return _Enabled; }
			set
			{
				// Setting the same value raises no notification.
				if (_Enabled != value)
				{
					_Enabled = value;
					RaisePropertyChanged(() => Enabled);
				}
			}
		}

		public bool Checked
		{
			get { return _Checked; }
			set
			{
				if (_Checked != value)
				{
					_Checked = value;
					RaisePropertyChanged(() => Checked);
				}
			}
		}

		/// <summary>
		/// Virtual so derived items can report toggle behaviour; this class always returns false.
		/// </summary>
		public virtual bool IsToggle
		{
			get { return false; }
		}

		private readonly ObservableCollection<ICommandItem<T>> _Children;
		/// <summary>
		/// Returns the observable collection itself typed as IList, so callers add and remove
		/// children directly and each change raises a collection notification.
		/// </summary>
		public IList<ICommandItem<T>> Children
		{
			get
			{
				return _Children;
			}
		}

		#endregion

		#region Constructors & Destructors

		protected CommandItem(string text, string image, string keyTip, string toolTip, ICommand command, T parameter, Func<T> parameterDelegate) : base(text, image, keyTip, toolTip)
		{
			_Command = command;
			_Parameter = parameter;
			_ParameterDelegate = parameterDelegate;
			// Items start enabled; Checked starts false.
			_Enabled = true;
			_Children = new ObservableCollection<ICommandItem<T>>();
		}

		#region Func args

		/// <summary>
		/// The Func overloads store default(T) as the fixed parameter, which the delegate then
		/// overrides on every read.
		/// </summary>
		public CommandItem(string text, string image, string keyTip, string toolTip, ICommand command, Func<T> parameterDelegate) : this(text, image, keyTip, toolTip, command, default(T), parameterDelegate)
		{
		}

		public CommandItem(string text, string image, string keyTip, string toolTip, ICommand command, T parameter) : this(text, image, keyTip, toolTip, command, parameter, null)
		{
		}

		public CommandItem(string text, string image, string keyTip, string toolTip, ICommand command) : this(text, image, keyTip, toolTip, command, default(T), null)
		{
		}

		public CommandItem(string text, string image, ICommand command, Func<T> parameterDelegate) : this(text, image, null, null, command, default(T), parameterDelegate)
		{
		}

		/// <summary>
		/// Chains through the six-argument T parameter overload, which passes a null delegate, so
		/// the fixed parameter is used.
		/// </summary>
		public CommandItem(string text, string image, ICommand command, T parameter) : this(text, image, null, null, command, parameter)
		{
		}

		public CommandItem(string text, string image, ICommand command) : this(text, image, null, null, command, default(T), null)
		{
		}

		public CommandItem(string text, ICommand command, Func<T> parameterDelegate) : this(text, null, null, null, command, default(T), parameterDelegate)
		{
		}

		public CommandItem(string text, ICommand command, T parameter) : this(text, null, null, null, command, parameter)
		{
		}

		public CommandItem(string text, ICommand command) : this(text, null, null, null, command, default(T), null)
		{
		}

		#endregion

		#endregion
	}
}
