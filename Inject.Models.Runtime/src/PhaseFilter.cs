/*
 * A data filter on one entity, identified by EntityUid, inside a DataActivity.
 */
using Framework;
using System;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  public class PhaseFilter : WorkflowElement<PhaseFilter>
  {
    public Guid EntityUid
    {
      get;
      set;
    }
    public DataFilter Filter
    {
      get;
      set;
    }
    [XmlIgnore]
    public DataActivity Phase
    {
      get;
      set;
    }
    protected PhaseFilter(PhaseFilter original) : base(original)
    {
      EntityUid = original.EntityUid;
      // Assumes Filter is non-null. The copy holds the filter's clone and no Phase.
      Filter = original.Filter.Clone();
    }
    public PhaseFilter()
    {
      // Gives every new filter a non-null Filter.
      Filter = new DataFilter();
    }
    protected override PhaseFilter DoClone()
    {
      return new PhaseFilter(this);
    }
  }
}
