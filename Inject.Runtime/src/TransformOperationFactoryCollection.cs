#region

using Framework.Collections;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using System.Linq;

#endregion

namespace Inject.Runtime
{
  /// <summary>
  /// Observable so that bound views refresh as factories are added.
  /// </summary>
  public class TransformOperationFactoryCollection<TTarget> : ObservableList<ITransformFactory<TTarget>>, ITransformOperationFactoryCollection<TTarget> where TTarget : ModelElement<TTarget>
  {
    public void TryInsert(TransformPhase phase, TTarget element, ITransformFactory<TTarget> factory)
    {
      if (CanInsert(phase, element, factory))
      {
        Add(factory);
      }
    }

    private bool CanInsert(TransformPhase phase, TTarget element, ITransformFactory<TTarget> factory)
    {
      // True only when the factory accepts the element and, for a singleton factory, the phase
      // holds no operation of the same type on the element yet.
      return factory.Accept(element) && (!factory.Singleton || phase.Operations.OfType<TransformPhaseOperation<TTarget>>().Count(i => i.ModelUid == element.Uid && i.Operation.Factory.Type == factory.Type) == 0);
    }
  }
}
