/*
 * A phase operation that applies a ModelElementOperation to a model element stored by ModelUid.
 * The element is found in the phase's application model on the first read of Target and then
 * cached. IsBlocking defers to the operation's factory, and the Operation setter links the
 * operation back to this owner.
 */
using Framework.Application.Data;
using Inject.Models.Modeler;
using System;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  [XmlInclude(typeof(PropertyPhaseOperation))]
  [XmlInclude(typeof(ClassifierPhaseOperation))]
  public class TransformPhaseOperation<TTarget> : Operation, ITransformPhaseOperation<TTarget> where TTarget : ModelElement<TTarget>
  {
    private ModelElementOperation<TTarget> _Operation;

    [XmlIgnore]
    private TTarget _Target;

    public Guid ModelUid
    {
      get;
      set;
    }
    public ModelElementOperation<TTarget> Operation
    {
      get
      {
        return _Operation;
      }
      set
      {
        _Operation = value;
        // Sets the operation's Parent to this owner, so assigning null throws here.
        _Operation.Parent = this;
      }
    }
    public TTarget Target
    {
      get {
        if(_Target == null)
          _Target = Phase.Workflow.Application.Model.Find<TTarget>(ModelUid);
        return _Target;
      }
    }
    public override bool IsBlocking
    {
      get
      {
        // The operation's factory decides whether this operation blocks.
        return Operation.Factory.IsBlocking;
      }
    }
    public TransformPhaseOperation(TransformPhaseOperation<TTarget> original)
    {
      ModelUid = original.ModelUid;
      // The clone resolves Target again from ModelUid and gets its own cloned operation.
      Operation = original.Operation.Clone();
    }
    public TransformPhaseOperation(TTarget element, ModelElementOperation<TTarget> operation)
    {
      ModelUid = element.Uid;
      // Caches the given element, so Target needs no lookup.
      _Target = element;
      Operation = operation;
    }
    public TransformPhaseOperation()
    {
    }
  }
}
