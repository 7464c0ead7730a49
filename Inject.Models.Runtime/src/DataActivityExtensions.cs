/*
 * Finds the triggers attached to one mapping by scanning an activity's operations for trigger
 * operations whose MappingUid matches the mapping's Uid.
 */
using Inject.Models.Modeler;
using System.Collections.Generic;
using System.Linq;

namespace Inject.Models.Runtime
{
  public static class DataActivityExtensions
  {
    public static IEnumerable<MappingElementTrigger<TTarget, TMapping>> Find<TTarget, TMapping>(this DataActivity phase, TriggeredMappingElement<TTarget, TMapping> mapping) where TTarget : class, Framework.Application.Data.IDataElement where TMapping : TriggeredMappingElement<TTarget, TMapping>
    {
      // This is a deferred query. Operations of other types are skipped, and no match gives an
      // empty sequence.
      return from o in phase.Operations.OfType<DataActivityTrigger<TTarget, TMapping>>()
                              where o.MappingUid == mapping.Uid
                              select o.Trigger;
    }
  }
}
