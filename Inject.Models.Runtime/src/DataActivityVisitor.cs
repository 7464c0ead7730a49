/*
 * Runs a predicate over an activity's elements, in the enumerator's order, to learn whether any
 * element satisfies it.
 */
using System;

namespace Inject.Models.Runtime
{
  public sealed class DataActivityVisitor
  {
    private readonly DataActivity _Activity;
    private DataActivity Activity {
      get { return _Activity; }
    }
    public DataActivityVisitor(DataActivity activity)
    {
      _Activity = activity;
    }
    /// <summary>
    /// Stops at the first accepted element. Returns false for an empty activity or when nothing
    /// matches.
    /// </summary>
    public bool Visit(Func<IWorkflowElement, bool> accept)
    {
      DataActivityEnumerator e = new DataActivityEnumerator(Activity);

      foreach (IWorkflowElement o in e)
        if (accept(o))
          return true;
      return false;
    }
  }
}
