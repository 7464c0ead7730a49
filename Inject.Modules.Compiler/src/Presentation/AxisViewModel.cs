using Framework.Presentation;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    public class AxisViewModel : ModelElementViewModel<Axis>
    {
        public AxisViewModel(Axis item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
