using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One property (column) of a data entity.
    /// </summary>
    public class DataPropertyItemViewModel : SolutionTreeViewItemModel<DataProperty>
    {
        public override string Name
        {
            get { return Item.Name; }
            set { }
        }

        public DataPropertyItemViewModel(DataProperty item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            BuildContextMenu();
        }
    }
}
