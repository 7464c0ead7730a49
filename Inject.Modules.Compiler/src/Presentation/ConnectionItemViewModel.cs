using System.Windows.Input;
using Framework.Application.Data;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Explorer.Presentation;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Providers;
using Inject.Runtime;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One connection of an application; cut, copy, remove and rename act on it, and removing it
    /// takes it out of its provider. Its data sources are read from the provider's schema when it
    /// is first selected or expanded. Modify (and Open) shows the provider's window over it; its
    /// data sources' nodes create and remove their source through the provider's source service.
    /// </summary>
    public class ConnectionItemViewModel : ElementTreeViewItemModel<Connection>, ILazyLoadingNode, IConnectionItemViewModel
    {
        private readonly DelegateCommand<object> _ModifyCommand;
        private readonly DelegateCommand<object> _CreateCommand;
        private readonly DelegateCommand<object> _RemoveSourceCommand;

        public bool LoadDummy
        {
            get { return false; }
        }

        public override string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/connection_16x16.png"; }
        }

        public ICommand ModifyCommand { get { return _ModifyCommand; } }

        /// <summary>
        /// Creates the data source given as the parameter.
        /// </summary>
        public ICommand CreateCommand { get { return _CreateCommand; } }

        /// <summary>
        /// Removes (drops) the data source given as the parameter; the inherited RemoveCommand
        /// takes the connection out of the solution.
        /// </summary>
        ICommand IConnectionItemViewModel.RemoveCommand { get { return _RemoveSourceCommand; } }

        public ConnectionItemViewModel(Connection item, ITreeViewItemModel parent)
            : base(item, parent, null, c => c.Provider.Connections.Remove(c))
        {
            _ModifyCommand = new DelegateCommand<object>(OnModify);
            _CreateCommand = new DelegateCommand<object>(OnCreate, CanCreate);
            _RemoveSourceCommand = new DelegateCommand<object>(OnRemoveSource, CanRemoveSource);
            BuildContextMenu();
        }

        protected override void BuildContextMenu()
        {
            _ContextMenu.Add(new CommandItem<object>(Properties.Resources.ModifyConnectionCommand, null, ModifyCommand, () => this));

            base.BuildContextMenu();
        }

        public bool LoadChildren()
        {
            foreach (DataSource source in DataSourceCollectionProvider.GetCollection(Item))
                InsertChild(new DataSourceItemViewModel(source, this));
            return true;
        }

        /// <summary>
        /// Open on the node modifies the connection.
        /// </summary>
        public override void OpenView(IEventAggregator eventAggregator)
        {
            OnModify(null);
        }

        /// <summary>
        /// The window edits a copy of the connection; on OK the connection takes its settings and
        /// its data sources are read again, on Cancel it stays as it was.
        /// </summary>
        private void OnModify(object parameter)
        {
            if (ConnectionEditor.Edit(Item))
            {
                RaisePropertyChanged(() => Name);
                ReloadChildren();
            }
        }

        /// <summary>
        /// Creates the source as the create-source trigger does, where that trigger would run.
        /// </summary>
        private void OnCreate(object parameter)
        {
            DataDefinitionFactory.Create((parameter as DataSource).TopologicalSort(true)).Create();
            ReloadChildren();
        }

        private bool CanCreate(object parameter)
        {
            DataSource source = parameter as DataSource;
            return source != null && DataDefinitionFactory.Create(source).CanCreate && !source.IsAvailable();
        }

        /// <summary>
        /// Drops the source as the drop-source trigger does, where that trigger would run.
        /// </summary>
        private void OnRemoveSource(object parameter)
        {
            DataDefinitionFactory.Create(parameter as DataSource).Drop();
            ReloadChildren();
        }

        private bool CanRemoveSource(object parameter)
        {
            DataSource source = parameter as DataSource;
            return source != null && DataDefinitionFactory.Create(source).CanDrop && source.IsAvailable();
        }

        /// <summary>
        /// The data sources are read again, and the trees that list connections are refreshed.
        /// </summary>
        private void ReloadChildren()
        {
            Children.Clear();
            TryToReloadChildren();
            RefreshRequestEvent.RaiseEvent(Item);
        }
    }
}
