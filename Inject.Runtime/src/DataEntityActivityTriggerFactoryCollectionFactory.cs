/*
 * Builds, for one entity mapping, the entity trigger factories that
 * DataActivityTriggerFactoryCollection.TryInsert lets through for the given phase and task.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;

  public sealed class DataEntityActivityTriggerFactoryCollectionFactory : IDataActivityTriggerFactoryCollectionFactory<DataEntity, DataEntityMapping>
  {
    public IDataActivityTriggerFactoryCollection<DataEntity, DataEntityMapping> Create(DataActivity phase, TriggerTask task, DataEntityMapping item)
    {
      var collection = new DataActivityTriggerFactoryCollection<DataEntity, DataEntityMapping>();
      // A new factory list is built on every call, so nothing is kept between calls.
      var triggers = new DataEntityTriggerFactoryCollection();
      foreach (var factory in triggers)
        collection.TryInsert(phase, task, item, factory);
      return collection;
    }
  }
}
