using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Framework.Interactivity;

namespace Framework.Presentation
{
	/// <summary>
	/// Represents a ribbon group composed of only two command objects, for instance: play, pause, etc.
	/// </summary>
	public abstract class RibbonToggleGroupModel : RibbonGroupModel
	{
		readonly DelegateCommand<RibbonCommandItem> _Command;
		IRibbonCommandItem _Current;

		/// <summary>
		/// Implements custom logic for command (toggling) methods.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		protected abstract void OnToggle(object parameter);

		/// <summary>
		/// Gets a command.
		/// </summary>
		protected ICommand Command
		{
			get { return _Command; }
		}

		/// <summary>
		/// Gets or sets an active command.
		/// </summary>
		protected IRibbonCommandItem Current
		{
			get { return _Current; }
			set
			{
				if (_Current != value)
				{
					// Unchecking the old item before checking the new one keeps at most one item
					// checked.
					if (_Current != null)
						_Current.Checked = false;
					_Current = value;
					// Current must never be set to null, as this line would then throw.
					_Current.Checked = true;
					RaisePropertyChanged(() => Current);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonToggleGroupModel"/> class.
		/// </summary>
		/// <param name="name">A contextual group name.</param>
		public RibbonToggleGroupModel(string name) : this(name, false) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonToggleGroupModel"/> class.
		/// </summary>
		/// <param name="name">A contextual group name.</param>
		/// <param name="keepEnabled">A value indicating whether the objects to keep enabled always or not.</param>
		public RibbonToggleGroupModel(string name, bool keepEnabled) : base(name, keepEnabled)
		{
			_Command = new DelegateCommand<RibbonCommandItem>(OnExecuteCommand, CanExecuteCommand);
		}

		/// <summary>
		/// Executes the command for toggling buttons.
		/// </summary>
		/// <param name="item">A command item.</param>
		protected virtual void OnExecuteCommand(RibbonCommandItem item)
		{
			// Clicking the already checked item does nothing, and OnToggle is not called again.
			if (Current != item)
			{
				// OnToggle runs before Current changes, so it still sees the previous item; if it
				// throws, the old item stays checked.
				OnToggle(item.Parameter);
				Current = item;
			}
		}

		/// <summary>
		/// Determines whether the command can be toggled or not.
		/// </summary>
		/// <param name="item">A command item.</param>
		protected virtual bool CanExecuteCommand(RibbonCommandItem item)
		{
			// A null parameter keeps the command disabled, so CanToggle never receives a missing
			// item.
			if (item == null)
				return false;
			return CanToggle(item.Parameter);
		}

		/// <summary>
		/// Determines whether the command can be toggled or not.
		/// </summary>
		/// <param name="parameter">The command parameter.</param>
		protected virtual bool CanToggle(object parameter)
		{
			return true;
		}
	}
}
