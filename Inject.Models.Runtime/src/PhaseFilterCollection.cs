/*
 * A collection of an activity's filters that records the owning activity on each inserted item.
 */
using Framework;
using Framework.Collections;

namespace Inject.Models.Runtime
{
  public class PhaseFilterCollection : ElementCollection<DataActivity, PhaseFilter>
  {
    public PhaseFilterCollection(DataActivity parent) : base(parent)
    {
    }
    public PhaseFilterCollection(DataActivity parent, PhaseFilterCollection original): base(parent, original)
    {
    }
    /// <summary>
    /// Only sets the back-reference. Unlike mappings, an item is not removed from a previous
    /// activity.
    /// </summary>
    protected override void InsertItem(DataActivity parent, PhaseFilter item)
    {
      item.Phase = parent;
    }
  }
}
