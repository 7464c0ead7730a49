using System.Windows.Input;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Modules.Compiler.Properties;
using Inject.Modules.Infrastructure.Presentation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// The solution tree: its single item is the solution node, whose groups list the
    /// application's workflows, connections, mappings and languages. Rename, open and properties
    /// act on the selected node through its own commands; the toolbar offers the same three.
    /// </summary>
    public class SolutionTreeViewModel : TreeViewModel, ISolutionTreeViewModel
    {
        private readonly DelegateCommand<object> _RenameCommand;
        private readonly DelegateCommand<object> _OpenCurrentCommand;
        private readonly DelegateCommand<object> _ShowPropertyViewCommand;
        private readonly CommandItemCollection<object> _Toolbar;

        public string Title
        {
            get { return Resources.SolutionTreeTitle; }
        }

        public string IconPackUri
        {
            get { return ((ISolutionTreeViewItemModel)Items[0]).IconPackUri; }
        }

        public ICommand RenameCommand { get { return _RenameCommand; } }
        public ICommand OpenCurrentCommand { get { return _OpenCurrentCommand; } }
        public ICommand ShowPropertyViewCommand { get { return _ShowPropertyViewCommand; } }
        public CommandItemCollection<object> Toolbar { get { return _Toolbar; } }

        /// <summary>
        /// The tree items name their rename and properties commands on two interfaces: the
        /// solution's own nodes and the element nodes.
        /// </summary>
        private ICommand SelectedRenameCommand
        {
            get
            {
                if (SelectedItem is ISolutionTreeViewItemModel)
                    return ((ISolutionTreeViewItemModel)SelectedItem).RenameCommand;
                return SelectedItem is IElementTreeViewItemModel ? ((IElementTreeViewItemModel)SelectedItem).RenameCommand : null;
            }
        }

        private ICommand SelectedShowPropertyViewCommand
        {
            get
            {
                if (SelectedItem is ISolutionTreeViewItemModel)
                    return ((ISolutionTreeViewItemModel)SelectedItem).ShowPropertyViewCommand;
                return SelectedItem is IElementDescriptorTreeViewItemModel ? ((IElementDescriptorTreeViewItemModel)SelectedItem).ShowPropertyViewCommand : null;
            }
        }

        /// <summary>
        /// Open is offered on a node that opens a view; on the solution, which runs its workflows,
        /// only when it has some.
        /// </summary>
        public SolutionTreeViewModel(ISolutionModuleViewModel root)
            : base(root)
        {
            _RenameCommand = new DelegateCommand<object>(o => SelectedRenameCommand.Execute(o), o => CanExecute(SelectedRenameCommand, o));
            _OpenCurrentCommand = new DelegateCommand<object>(o => ((IOpenViewHandler)SelectedItem).OpenView(ServiceLocator.Current.GetInstance<IEventAggregator>()), o => SelectedItem is IOpenViewHandler && (!(SelectedItem is ISolutionViewModel) || ((ISolutionViewModel)SelectedItem).Debuggable));
            _ShowPropertyViewCommand = new DelegateCommand<object>(o => SelectedShowPropertyViewCommand.Execute(o), o => CanExecute(SelectedShowPropertyViewCommand, o));

            _Toolbar = new CommandItemCollection<object>();
            _Toolbar.Add(new CommandItem<object>(Resources.RenameCommand, null, RenameCommand, () => SelectedItem));
            _Toolbar.Add(new CommandItem<object>(Resources.OpenCommand, "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/open_16x16.png", OpenCurrentCommand, () => SelectedItem));
            _Toolbar.Add(new CommandItem<object>(Resources.PropertiesCommand, "pack://application:,,,/Inject.Modules.Infrastructure;component/Assets/Images/properties_16x16.png", ShowPropertyViewCommand, () => SelectedItem));
        }

        private static bool CanExecute(ICommand command, object parameter)
        {
            return command != null && command.CanExecute(parameter);
        }

        protected override void RaiseSelectedItemChanged()
        {
            base.RaiseSelectedItemChanged();

            _RenameCommand.RaiseCanExecuteChanged();
            _OpenCurrentCommand.RaiseCanExecuteChanged();
            _ShowPropertyViewCommand.RaiseCanExecuteChanged();
        }
    }
}
