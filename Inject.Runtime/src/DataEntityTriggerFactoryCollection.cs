/*
 * Fills a plain list, when constructed, with whatever TriggerFactoryFactory yields for the Entity
 * trigger type; each new instance asks again.
 */
namespace Inject.Runtime
{
  using Inject.Models.Runtime;
  using System.Collections.Generic;

  public sealed class DataEntityTriggerFactoryCollection : List<ITriggerFactory<DataEntity, DataEntityMapping>>
  {
    public DataEntityTriggerFactoryCollection()
      : base()
    {
      AddRange(TriggerFactoryFactory.Create<DataEntity, DataEntityMapping>(TriggerType.Entity));
    }
  }
}
