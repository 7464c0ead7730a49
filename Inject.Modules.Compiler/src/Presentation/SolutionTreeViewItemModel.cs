/*
 * Base class for solution tree nodes: it wraps an element, holds the node's context menu and
 * supplies rename and property-view commands. The menu starts empty; subclasses fill it by
 * overriding BuildContextMenu, which this class never calls. Renaming sets EditionMode and is
 * allowed only when IsEditable is true and the node is not already being edited. Showing
 * properties publishes a view request for IElementPropertyView with this node, but it stays
 * disabled unless a subclass overrides CanShowPropertyView.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

using System;
using System.Windows.Input;
using System.Linq.Expressions;

using Framework.Application.Infrastructure;

using Framework.Presentation;
using Framework.Interactivity;
using Framework.Events;

using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Modules.Explorer.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	public abstract class SolutionTreeViewItemModel<T> : TreeViewItemModel<T>, ISolutionTreeViewItemModel where T : class, new()
	{
		#region Fields
		/// <summary>
		/// The collection is created in the constructor; subclasses add their entries to it.
		/// </summary>
		protected readonly CommandItemCollection<object> _ContextMenu;
		private readonly DelegateCommand<object> _RenameCommand;
		private readonly DelegateCommand<object> _ShowPropertyViewCommand;
		/// <summary>
		/// This becomes true when a rename starts; in this class, only the public setter can set it
		/// back to false.
		/// </summary>
		private bool _EditionMode;
		#endregion
		#region Properties
		/// <summary>
		/// The node's element, read by the views that act on the selected node (the mapping editor).
		/// </summary>
		public new T Item { get { return base.Item; } }
		#region ISolutionTreeViewItemModel Members
		public abstract string Name { get; set; }
		public CommandItemCollection<object> ContextMenu { get { return _ContextMenu; } }
		public ICommand RenameCommand { get { return _RenameCommand; } }
		public ICommand ShowPropertyViewCommand { get { return _ShowPropertyViewCommand; } }
		public virtual bool IsEditable
		{
			// The default is false, so CanRename disables renaming unless a subclass overrides
			// this.
			get { return false; }
		}
		public bool EditionMode
		{
			get { return _EditionMode; }
			set
			{
				// The equality check means PropertyChanged is raised only on a real change.
				if (_EditionMode != value)
				{
					_EditionMode = value;
					RaisePropertyChanged(() => EditionMode);
				}
			}
		}
		public virtual string IconPackUri
		{
			// The icon follows the runtime type name; an element of type Table gives
			// "/Inject.Resources;component/Assets/Images/Table_16x16.png".
			get { return string.Format("/Inject.Resources;component/Assets/Images/{0}_16x16.png", Item.GetType().Name); }
		}
		#endregion
		#endregion
		#region Constructors
		protected SolutionTreeViewItemModel(T item, ITreeViewItemModel parent)
			: base(item, parent)
		{
			_RenameCommand = new DelegateCommand<object>(OnRename, CanRename);
			_ShowPropertyViewCommand = new DelegateCommand<object>(OnShowPropertyView, CanShowPropertyView);

			_ContextMenu = new CommandItemCollection<object>();
		}
		#endregion
		#region Methods
		/// <summary>
		/// The default is empty; subclasses call it from their own constructors once their commands
		/// exist.
		/// </summary>
		protected virtual void BuildContextMenu()
		{
		}
		#endregion
		#region RenameCommand
		private void OnRename(object parameter)
		{
			if (!EditionMode)
			{
				EditionMode = true;
				// EditionMode is now true, so CanRename returns false; the notice lets the UI
				// disable the command.
				RenameCommand.RaiseCanExecuteChanged<object>();
			}
		}
		private bool CanRename(object parameter)
		{
			return IsEditable && !EditionMode;
		}
		#endregion
		#region ShowPropertyViewCommand
		private void OnShowPropertyView(object parameter)
		{
			IEventAggregator aggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();

			// If no aggregator is returned, nothing is published.
			if (aggregator != null)
				aggregator.GetEvent<ViewRequestEvent<Type>>().Publish(new ViewRequest<Type>(typeof(IElementPropertyView), this, ViewRequestType.Show));
		}
		protected virtual bool CanShowPropertyView(object parameter)
		{
			// The default is false, which keeps ShowPropertyViewCommand disabled.
			return false;
		}
		#endregion
		#region RaisePropertySelected
		protected override void RaiseSelectedChanged()
		{
			base.RaiseSelectedChanged();

			// Selecting or deselecting a node makes the rename command's state be checked again.
			RenameCommand.RaiseCanExecuteChanged<object>();
		}
		#endregion
	}
}
