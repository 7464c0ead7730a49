/*
 * A transform phase operation on a Property that carries an optional value table and an optional
 * formula. Its copy constructor backs DoClone.
 */
using Inject.Models.Modeler;
using Framework.Collections;
using System;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  public class PropertyPhaseOperation : TransformPhaseOperation<Property>
  {
    public KeyValueCollection<Object, Object> Values
    {
      get;
      set;
    }
    public PropertyFormula Formula
    {
      get;
      set;
    }
    public PropertyPhaseOperation(PropertyPhaseOperation original) : base(original)
    {
      // Values gets a new collection built from the original's. A null Values or Formula stays
      // null.
      if (original.Values != null)
        Values = new KeyValueCollection<Object, Object>(original.Values);
      if (original.Formula != null)
        Formula = original.Formula;
    }
    public PropertyPhaseOperation()
    {
    }
    protected override Operation DoClone()
    {
      return new PropertyPhaseOperation(this);
    }
  }
}
