/*
 * Fills a plain list, when constructed, with whatever TriggerFactoryFactory yields for the
 * Property trigger type; each new instance asks again.
 */
namespace Inject.Runtime
{
  using Inject.Models.Runtime;
  using System.Collections.Generic;

  public sealed class DataPropertyTriggerFactoryCollection : List<ITriggerFactory<DataProperty, DataPropertyMapping>>
  {
    public DataPropertyTriggerFactoryCollection()
      : base()
    {
      AddRange(TriggerFactoryFactory.Create<DataProperty, DataPropertyMapping>(TriggerType.Property));
    }
  }
}
