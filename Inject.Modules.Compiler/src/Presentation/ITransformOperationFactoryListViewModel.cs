/*
 * List of transform factories for one target type, which also acts as the selector of its own list
 * items.
 */
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformOperationFactoryListViewModel<TTarget> : IListViewModel<TransformFactory>,
        IViewModelSelector<IListViewItemModel<TransformFactory>>
        where TTarget : ModelElement<TTarget>
    {
        /// <summary>
        /// Insert and Remove take typed factories, while the list items are typed over the
        /// non-generic TransformFactory.
        /// </summary>
        void Insert(ITransformFactory<TTarget> factory);
        void Remove(ITransformFactory<TTarget> factory);
    }

}
