using Framework.Presentation;
using Inject.Modules.Compiler.Presentation;
using Inject.Runtime;

namespace Inject.Modules.Explorer.Presentation
{
    /// <summary>
    /// The solution node of the explorer: new, open and save through the solution file, with the
    /// groups of the solution's application under it.
    /// </summary>
    public class SolutionViewModel : SolutionModuleViewModel<SolutionFile>
    {
        public override string Name
        {
            get { return Item.Application.Name; }
            set { Item.Application.Name = value; }
        }

        public SolutionViewModel(Solution item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            UpdateModel();
        }

        /// <summary>
        /// New and open replace the solution's application, so the groups are built again.
        /// </summary>
        protected override void UpdateModel()
        {
            Children.Clear();
            InsertChild(new WorkflowGroupViewModel(Item.Application, this));
            InsertChild(new ConnectionGroupViewModel(Item.Application, this));
            InsertChild(new DataMappingGroupViewModel(Item.Application, this));
            InsertChild(new LocalizationGroupViewModel(Item.Application, this));
            RaisePropertyChanged(() => Name);
        }
    }
}
