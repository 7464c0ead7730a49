/*
 * One operation entry in a transform list, and also a delegate descriptor. It exposes the phase
 * operation, the element operation, the factory and the template, all typed to TTarget, plus a
 * context menu.
 */
using Framework.Application.Data;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;
using System.Windows;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITransformOperationViewModel<TTarget> : IListViewItemModel, 
        IDelegateDescriptor
        where TTarget : ModelElement<TTarget>
    {
        TransformPhaseOperation<TTarget> PhaseOperation { get; }
        ModelElementOperation<TTarget> Operation { get; }
        ITransformFactory<TTarget> Factory { get; }

        IModelElementTransformTemplate<TTarget> Template { get; }

        CommandItemCollection<object> ContextMenu { get; }
    }
}
