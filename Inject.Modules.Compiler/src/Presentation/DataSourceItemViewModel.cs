using System.Windows.Input;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Inject.Modules.Explorer.Presentation;
using Inject.Providers;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One data source of a connection; its menu builds the solution's model from the source's
    /// schema, and creates or removes the source through its connection's commands. Its entities
    /// are read from the provider's schema when it is first selected or expanded.
    /// </summary>
    public class DataSourceItemViewModel : SolutionTreeViewItemModel<DataSource>, ILazyLoadingNode
    {
        private readonly DelegateCommand<object> _CreateModelCommand;

        public override string Name
        {
            get { return Item.Name; }
            set { }
        }

        public ICommand CreateModelCommand { get { return _CreateModelCommand; } }

        public bool LoadDummy
        {
            get { return false; }
        }

        public DataSourceItemViewModel(DataSource item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            _CreateModelCommand = new DelegateCommand<object>(o => RefreshRequestEvent.RaiseEvent(ModelFactory.Create(Item)), o => ModelFactory.CanCreate(Item));
            BuildContextMenu();
        }

        protected override void BuildContextMenu()
        {
            ContextMenu.Add(new CommandItem<object>(Properties.Resources.CreateModelCommand, null, CreateModelCommand, Item));
            // Built under its connection's node, whose commands act on the source given.
            IConnectionItemViewModel connection = (IConnectionItemViewModel)Parent;
            ContextMenu.Add(new CommandItem<object>(Properties.Resources.CreateDataSourceCommand, null, connection.CreateCommand, Item));
            ContextMenu.Add(new CommandItem<object>(Properties.Resources.RemoveDataSourceCommand, null, connection.RemoveCommand, Item));
        }

        public bool LoadChildren()
        {
            foreach (DataEntity entity in DataEntityCollectionProvider.GetCollection(Item))
                InsertChild(new DataEntityItemViewModel(entity, this));
            return true;
        }
    }
}
