/*
 * Tree model whose single root is a PlanViewModel over the given workflow. Its filter command
 * forwards both execution and enablement to the root's own filter command.
 */
using System.Windows.Input;
using Framework.Expressions;
using Framework.Interactivity;
using Framework.Presentation;
using Microsoft.Practices.Prism.Commands;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    public class WorkflowPlanViewModel : TreeViewModel, IWorkflowPlanViewModel
    {
        private readonly CommandItemCollection<object> _Toolbar;
        public CommandItemCollection<object> Toolbar { get { return _Toolbar; } }

        private readonly DelegateCommand<object> _FilterCommand;
        public ICommand FilterCommand { get { return _FilterCommand; } }

        /// <summary>
        /// Assumes the PlanViewModel passed to the base constructor stays at index 0 of Items.
        /// </summary>
        private PlanViewModel Root { get { return Items[0] as PlanViewModel; } }

        public WorkflowPlanViewModel(Workflow item)
            : base(new PlanViewModel(item))
        {
            _FilterCommand = new DelegateCommand<object>(OnFilter, CanFilter);
            _Toolbar = BuildToolbar();
        }

        /// <summary>
        /// Returns an empty collection; no toolbar commands are added.
        /// </summary>
        private CommandItemCollection<object> BuildToolbar()
        {
            var menu = new CommandItemCollection<object>();

            return menu;
        }

        private void OnFilter(object parameter)
        {
            Root.FilterCommand.Execute(parameter);
        }

        /// <summary>
        /// Mirrors the root's check, so the command is enabled only for an IModelElementModel
        /// argument.
        /// </summary>
        private bool CanFilter(object parameter)
        {
            return Root.FilterCommand.CanExecute(parameter);
        }
    }
}
