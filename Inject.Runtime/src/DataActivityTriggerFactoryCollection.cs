/*
 * Gathers the trigger factories that may still be added to a mapping during one data activity
 * phase. TryInsert runs two checks in order. First, a factory that is already behind any of the
 * mapping's triggers is refused. Otherwise the factory must match the task, accept the mapping and
 * pass the phase's singleton check.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Framework.Collections;
  using Inject.Models.Runtime;
  using System;
  using System.ComponentModel.Composition;
  using System.Linq;

  public class DataActivityTriggerFactoryCollection<TTarget, TMapping> : ObservableList<ITriggerFactory<TTarget, TMapping>>, IDataActivityTriggerFactoryCollection<TTarget, TMapping>
    where TTarget : class, IDataElement
    where TMapping : TriggeredMappingElement<TTarget, TMapping>
  {
    public void TryInsert(DataActivity phase, TriggerTask task, TMapping mapping, ITriggerFactory<TTarget, TMapping> factory)
    {
      // The mapping check runs first and short-circuits, so a factory the mapping already uses is
      // refused even when it is not a singleton.
      if (CanInsert(task, mapping, factory) && CanInsert(phase, task, mapping, factory))
        Add(factory);
    }

    /// <summary>
    /// A singleton factory is refused when the phase already holds an activity trigger of it for
    /// the mapping.
    /// </summary>
    private bool CanInsert(DataActivity phase, TriggerTask task, TMapping mapping, ITriggerFactory<TTarget, TMapping> factory) => factory.Match(task) 
                                                                                                                                  && factory.Accept(mapping, false)
                                                                                                                                  && (!factory.Singleton || phase.Operations.OfType<DataActivityTrigger<TTarget, TMapping>>().SingleOrDefault(o => o.MappingUid == mapping.Uid && o.Trigger.Factory.Equals(factory)) == null);

    private bool CanInsert(TriggerTask task, TMapping mapping, ITriggerFactory<TTarget, TMapping> factory) => mapping.Triggers.FirstOrDefault(t => t.Factory.Equals(factory)) == null;
  }
}
