/*
 * Fills a plain list, when constructed, with whatever TriggerFactoryFactory yields for the Source
 * trigger type; the static Priority is read by the drop factory.
 */
namespace Inject.Runtime
{
  using Inject.Models.Runtime;
  using System.Collections.Generic;

  public sealed class DataSourceTriggerFactoryCollection : List<ITriggerFactory<DataSource, DataSourceMapping>>
  {
    public static int Priority { get; private set; }


    public DataSourceTriggerFactoryCollection()
      : base()
    {
      AddRange(TriggerFactoryFactory.Create<DataSource, DataSourceMapping>(TriggerType.Source));
    }
  }
}
