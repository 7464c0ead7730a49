/*
 * Links a DataActivity to a DataMapping by MappingUid and holds the run settings for that mapping:
 * aggregation, conflict handling, memory and record thresholds, buffer and batch sizes, and bulk
 * mode. The mapping itself is looked up from the owning activity's workflow on each read. Whether
 * the mapping blocks follows from its aggregation mode.
 */
using Framework;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  public class PhaseMapping : WorkflowElement<PhaseMapping>
  {
    public Guid MappingUid
    {
      get;
      set;
    }
    public Framework.Application.Data.ContextAggregation Aggregation
    {
      get;
      set;
    }
    public Framework.Application.Data.ContextConflict Conflict
    {
      get;
      set;
    }
    public decimal MemoryThreshold
    {
      get;
      set;
    }
    public decimal RecordThreshold
    {
      get;
      set;
    }
    public int BufferSize
    {
      get;
      set;
    }
    public int BatchSize
    {
      get;
      set;
    }
    public bool BulkMode
    {
      get;
      set;
    }
    public override bool IsBlocking
    {
      get
      {
        // Blocking whenever any aggregation is chosen. Only ContextAggregation.None leaves the
        // mapping non-blocking.
        return Aggregation != Framework.Application.Data.ContextAggregation.None;
      }
    }
    [XmlIgnore]
    public DataMapping Mapping
    {
      get {
        // Requires Phase to be set, with its Workflow and Application. Searches again on every
        // read, returns null when no mapping has the UID, and throws on duplicate UIDs.
        return Phase.Workflow.Application.Mappings.Where(m => m.Uid == MappingUid).SingleOrDefault();
      }
    }
    [XmlIgnore]
    public DataActivity Phase
    {
      get;
      set;
    }
    public PhaseMapping(DataMapping mapping, Framework.Application.Data.ContextAggregation aggregation, Framework.Application.Data.ContextConflict conflict)
    {
      // Only the mapping's UID is kept. Thresholds and sizes start at zero and BulkMode at false.
      MappingUid = mapping.Uid;
      Aggregation = aggregation;
      Conflict = conflict;
    }
    protected PhaseMapping(PhaseMapping original) : base(original)
    {
      // Copies every serialized setting but not Phase, which the owning collection assigns when
      // the item is inserted.
      MappingUid = original.MappingUid;
      Aggregation = original.Aggregation;
      Conflict = original.Conflict;
      MemoryThreshold = original.MemoryThreshold;
      RecordThreshold = original.RecordThreshold;
      BufferSize = original.BufferSize;
      BatchSize = original.BatchSize;
      BulkMode = original.BulkMode;
    }
    public PhaseMapping()
    {
    }
    protected override PhaseMapping DoClone()
    {
      return new PhaseMapping(this);
    }
  }
}
