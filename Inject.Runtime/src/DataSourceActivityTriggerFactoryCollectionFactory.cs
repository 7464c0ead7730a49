/*
 * Builds, for one source mapping, the source trigger factories that
 * DataActivityTriggerFactoryCollection.TryInsert lets through for the given phase and task,
 * starting from a new DataSourceTriggerFactoryCollection on each call.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;

  public sealed class DataSourceActivityTriggerFactoryCollectionFactory : IDataActivityTriggerFactoryCollectionFactory<DataSource, DataSourceMapping>
  {
    public IDataActivityTriggerFactoryCollection<DataSource, DataSourceMapping> Create(DataActivity phase, TriggerTask task, DataSourceMapping item)
    {
      var collection = new DataActivityTriggerFactoryCollection<DataSource, DataSourceMapping>();
      var triggers = new DataSourceTriggerFactoryCollection();
      foreach (var factory in triggers)
        collection.TryInsert(phase, task, item, factory);
      return collection;
    }
  }
}
