/*
 * A base for property transforms that handle items one at a time. Action hooks the subclass's Next
 * handler onto an item iterator passed as the argument.
 */
using Inject.Models.Modeler;
using System;
using System.ComponentModel.Composition;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  /// <summary>
  /// Defines a transform operation.
  /// </summary>
  public abstract class PropertyTransform : Transform<Property>
  {
    protected PropertyTransform(Property target, string label, int priority): base(target, label, priority)
    {
    }
    protected override void Action(Property property, object sender, object arg)
    {
      // Any other argument is ignored. Each call adds another subscription, so repeated calls on
      // the same iterator run Next more than once per item.
      if (arg is IItemIterator)
      {
        ((IItemIterator)arg).Next += Next;
      }
    }
    protected abstract void Next(IItem item);
  }
}
