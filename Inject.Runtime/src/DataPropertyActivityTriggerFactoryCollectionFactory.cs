/*
 * Builds, for one property mapping, the property trigger factories that
 * DataActivityTriggerFactoryCollection.TryInsert lets through for the given phase and task,
 * starting from a new DataPropertyTriggerFactoryCollection on each call.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;

  public sealed class DataPropertyActivityTriggerFactoryCollectionFactory : IDataActivityTriggerFactoryCollectionFactory<DataProperty, DataPropertyMapping>
  {
    public IDataActivityTriggerFactoryCollection<DataProperty, DataPropertyMapping> Create(DataActivity phase, TriggerTask task, DataPropertyMapping item)
    {
      var collection = new DataActivityTriggerFactoryCollection<DataProperty, DataPropertyMapping>();
      var triggers = new DataPropertyTriggerFactoryCollection();
      foreach (var factory in triggers)
        collection.TryInsert(phase, task, item, factory);
      return collection;
    }
  }
}
