using System.Windows.Input;
using Framework.Events;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Integration;
using Microsoft.Practices.Prism.Commands;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One data source of a connection; its menu builds the solution's model from the source's
    /// schema.
    /// </summary>
    public class DataSourceItemViewModel : SolutionTreeViewItemModel<DataSource>
    {
        private readonly DelegateCommand<object> _CreateModelCommand;

        public override string Name
        {
            get { return Item.Name; }
            set { }
        }

        public ICommand CreateModelCommand { get { return _CreateModelCommand; } }

        public DataSourceItemViewModel(DataSource item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            _CreateModelCommand = new DelegateCommand<object>(o => RefreshRequestEvent.RaiseEvent(ModelFactory.Create(Item)), o => ModelFactory.CanCreate(Item));
            BuildContextMenu();
        }

        protected override void BuildContextMenu()
        {
            ContextMenu.Add(new CommandItem<object>(Properties.Resources.CreateModelCommand, null, CreateModelCommand, Item));
        }
    }
}
