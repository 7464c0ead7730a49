/*
 * Removes one classifier's records that match a configured filter, acting only when the transform
 * is run with a Guid-keyed data context. The filter is turned into an expression and applied to
 * that classifier's record set.
 */
#region

using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime.Properties;
using System;

#endregion

namespace Inject.Runtime
{
  public class ClassifierDiscardRecordTransform : Transform<Classifier>
  {
    private readonly Filter _Filter;

    private Filter Filter
    {
      get
      {
        return _Filter;
      }
    }

    public ClassifierDiscardRecordTransform(string label, int priority, Classifier classifier, Filter filter) : base(classifier, label, priority)
    {
      _Filter = filter;
    }

    protected override void Action(Classifier classifier, object sender, object arg)
    {
      var records = arg as IDataContext<Guid>;
      // Any other kind of argument leaves the data untouched.
      if (records != null)
      {
        var expression = ClassifierFilterExpressionBuilder.Build(classifier, Filter);
        var items = records[classifier.Uid];
        items.Remove(expression);
      }
    }
  }
}
