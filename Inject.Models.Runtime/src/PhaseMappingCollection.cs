/*
 * A collection of an activity's mappings that keeps each mapping owned by one activity at a time.
 */
using Framework;
using Framework.Collections;

namespace Inject.Models.Runtime
{
  public class PhaseMappingCollection : ElementCollection<DataActivity, PhaseMapping>
  {
    public PhaseMappingCollection(DataActivity parent) : base(parent)
    {
    }
    public PhaseMappingCollection(DataActivity parent, PhaseMappingCollection original): base(parent, original)
    {
    }
    protected override void InsertItem(DataActivity parent, PhaseMapping item)
    {
      // A mapping already owned by an activity is first removed from that activity's Mappings,
      // then the new owner is recorded.
      if (item.Phase != null)
        item.Phase.Mappings.Remove(item);

      item.Phase = parent;
    }
  }
}
