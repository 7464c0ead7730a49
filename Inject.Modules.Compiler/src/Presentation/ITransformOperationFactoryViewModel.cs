/*
 * One entry in a factory list, exposing the typed factory it wraps and a context menu of command
 * items.
 */
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformOperationFactoryViewModel<TTarget> : IListViewItemModel
        where TTarget : ModelElement<TTarget>
    {
        ITransformFactory<TTarget> Factory { get; }

        CommandItemCollection<object> ContextMenu { get; }
    }

}
