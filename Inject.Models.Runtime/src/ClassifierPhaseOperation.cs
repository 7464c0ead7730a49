/*
 * A transform phase operation on a Classifier that also carries an optional Filter. Its copy
 * constructor backs DoClone, so a clone gets the result of Filter.Clone() instead of the
 * original's filter.
 */
using Framework;
using Inject.Models.Modeler;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  public class ClassifierPhaseOperation : TransformPhaseOperation<Classifier>
  {
    public Filter Filter
    {
      get;
      set;
    }
    public ClassifierPhaseOperation(Classifier element, ModelElementOperation<Classifier> operation)
      : base(element, operation)
    {
    }
    protected ClassifierPhaseOperation(ClassifierPhaseOperation original) : base(original)
    {
      // A null Filter stays null in the copy.
      if (original.Filter != null)
        Filter = original.Filter.Clone();
    }
    protected ClassifierPhaseOperation()
    {
    }
    protected override Operation DoClone()
    {
      return new ClassifierPhaseOperation(this);
    }
  }
}
