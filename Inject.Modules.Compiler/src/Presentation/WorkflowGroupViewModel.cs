/*
 * Builds the explorer's workflow group node for an application. The node starts expanded and gets
 * one WorkflowViewModel child per workflow. Its context menu offers a command that creates a
 * workflow through WorkflowFactory, inserts its node and raises a refresh for the application.
 */
using System.Windows.Input;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Compiler.Properties;
using Microsoft.Practices.Prism.Commands;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
	/// <summary>
	/// Group node listing the application's workflows in model order.
	/// </summary>
	public class WorkflowGroupViewModel : SolutionTreeViewItemModel<Application>, IApplicationViewModel
	{
		#region Fields
		private readonly DelegateCommand<object> _AddWorkflowCommand;
		#endregion
		#region Properties
		public override string Name
		{
			get { return Resources.WorkflowGroupName; }
			// Setting the name has no effect; the getter always reads the resource string.
			set { }
		}
		public override string IconPackUri
		{
			// A fixed group icon from this module's assets replaces the base default, which is
			// named after the item's type.
			get { return "/Inject.Modules.Compiler;component/Assets/Images/workflow-group_16x16.png"; }
		}
		private ICommand AddWorkflowCommand { get { return _AddWorkflowCommand; } }
		#endregion

		#region Constructors
		public WorkflowGroupViewModel(Application item, ITreeViewItemModel parent)
			: base(item, parent)
		{
			// CanAddWorkflow always returns true, so adding is never disabled.
			_AddWorkflowCommand = new DelegateCommand<object>(OnAddWorkflow, CanAddWorkflow);

			Expanded = true;

			// Children are read from Item.Workflows in model order, before the context menu is
			// built.
			AddChildren();
			BuildContextMenu();
		}
		#endregion
		#region Methods

		private void AddChildren()
		{
			foreach (Workflow item in Item.Workflows)
				InsertChild(new WorkflowViewModel(item, this));
		}

		#endregion

		#region Event Handlers

		protected override void BuildContextMenu()
		{
			// The parameter is the application, but OnAddWorkflow uses Item instead.
			ContextMenu.Add(new CommandItem<object>("Add A Workflow", null, AddWorkflowCommand, Item));

			base.BuildContextMenu();
		}
		private void OnAddWorkflow(object parameter)
		{
			// Insert the node first, then raise a refresh so other views see the new workflow.
			InsertChild(new WorkflowViewModel(WorkflowFactory.Create(Item), this));
			RefreshRequestEvent.RaiseEvent(Item);
		}
		private bool CanAddWorkflow(object parameter)
		{
			return true;
		}

		#endregion
	}
}
