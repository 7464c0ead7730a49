/*
 * List of transform phase operations for one target type. It lists and selects items of the same
 * TransformPhaseOperation type that Insert and Remove take.
 */
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformOperationListViewModel<TTarget> : IListViewModel<TransformPhaseOperation<TTarget>>,
        IViewModelSelector<IListViewItemModel<TransformPhaseOperation<TTarget>>>
        where TTarget : ModelElement<TTarget>
    {
        void Insert(TransformPhaseOperation<TTarget> transform);
        void Remove(TransformPhaseOperation<TTarget> transform);
    }

}
