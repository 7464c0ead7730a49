/*
 * Gathers the factories that may be attached to a mapping outside any activity phase, without the
 * phase check used by DataActivityTriggerFactoryCollection.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Framework.Collections;
  using Inject.Models.Runtime;
  using System;
  using System.Linq;

  public class DataMappingTriggerFactoryCollection<TTarget, TMapping> : ObservableList<ITriggerFactory<TTarget, TMapping>>, IDataMappingTriggerFactoryCollection<TTarget, TMapping>
    where TTarget : class, IDataElement
    where TMapping : TriggeredMappingElement<TTarget, TMapping>
  {
    public void TryInsert(TriggerTask task, TMapping mapping, ITriggerFactory<TTarget, TMapping> factory)
    {
      if (factory.Match(task) && factory.Accept(mapping, false))
      {
        // Only singleton factories are refused for a mapping that already holds one of their
        // triggers; non-singleton factories may be added again.
        if (!factory.Singleton || mapping.Triggers.SingleOrDefault(t => t.Factory.Equals(factory)) == null)
          Add(factory);
      }
    }
  }
}
