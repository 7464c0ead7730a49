/*
 * Typed variant of the transform model tree item, bound to one target element type whose
 * constraint requires a ModelElement of itself with a public parameterless constructor.
 */
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure;
using Inject.Modules.Explorer;
using Inject.Modules.Infrastructure.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformModelTreeViewItemModel<TTarget> : ITransformModelTreeViewItemModel
        where TTarget : ModelElement<TTarget>, new()
    {
        /// <summary>
        /// The descriptor and both lists share TTarget, so an item's operations and factories
        /// belong to the same element type.
        /// </summary>
        IElementDescriptor<TTarget> Descriptor { get; }
        ITransformOperationListViewModel<TTarget> Operations { get; }
        ITransformOperationFactoryListViewModel<TTarget> Factories { get; }
    }
}
