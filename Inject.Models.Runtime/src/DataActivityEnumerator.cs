/*
 * Flattens a DataActivity into one sequence of workflow elements, so callers such as
 * DataActivityVisitor can walk its mappings, filters and operations as a single list.
 */
using System.Collections;
using System.Collections.Generic;

namespace Inject.Models.Runtime
{
  public sealed class DataActivityEnumerator : IEnumerable<IWorkflowElement>, IEnumerable
  {
    private readonly DataActivity _Activity;

    private DataActivity Activity
    {
      get
      {
        return _Activity;
      }
    }

    public DataActivityEnumerator(DataActivity phase)
    {
      _Activity = phase;
    }
    /// <summary>
    /// Yields lazily in a fixed order: every mapping, then every filter, then every operation. Each
    /// collection is read only when enumeration reaches it.
    /// </summary>
    public IEnumerator<IWorkflowElement> GetEnumerator()
    {
      foreach (var mapping in Activity.Mappings)
        yield return mapping;

      foreach (var filter in Activity.Filters)
        yield return filter;

      foreach (var operation in Activity.Operations)
        yield return operation;
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
  }
}
