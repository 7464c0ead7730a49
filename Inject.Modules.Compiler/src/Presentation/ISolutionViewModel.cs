/*
 * Solution node in the tree, adding a flag that tells whether it is debuggable.
 */
using Framework.Presentation;
using Inject.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ISolutionViewModel : ISolutionTreeViewItemModel
    {
        bool Debuggable { get; }
    }

}
