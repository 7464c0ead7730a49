/*
 * Workflow plan item usable in both tree and list views; Satisfy tests it against a filter model.
 */
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public interface IWorkflowPlanViewItemModel : ITreeViewItemModel, 
        IListViewItemModel
    {
        string IconPackUri { get; }
        bool Satisfy(IModelElementModel filter);
    }

}
