/*
 * Builds, for one mapping and trigger task, the collection of trigger factories that apply to it,
 * with one factory class per mapping kind: source, entity and property. Each Create makes an empty
 * collection, enumerates a newly built set of trigger factories for that kind, and offers every
 * factory to TryInsert together with the task and the mapping. None of the factory classes keeps
 * state, so Create can be called any number of times in any order.
 */
using Inject.Models;
using Inject.Models.Runtime;

using Framework.Application.Data;

namespace Inject.Runtime
{
    public sealed class DataSourceMappingTriggerFactoryCollectionFactory : IDataMappingTriggerFactoryCollectionFactory<DataSource, DataSourceMapping>
    {
        public IDataMappingTriggerFactoryCollection<DataSource, DataSourceMapping> Create(TriggerTask task, DataSourceMapping item)
        {
            var collection = new DataMappingTriggerFactoryCollection<DataSource, DataSourceMapping>();

            var triggers = new DataSourceTriggerFactoryCollection();

            foreach (var trigger in triggers)
            {
                // Whatever TryInsert returns, if anything, is not looked at; every factory of the
                // set is offered once.
                collection.TryInsert(task, item, trigger);
            }

            return collection;
        }
    }

    public sealed class DataEntityMappingTriggerFactoryCollectionFactory : IDataMappingTriggerFactoryCollectionFactory<DataEntity, DataEntityMapping>
    {
        public IDataMappingTriggerFactoryCollection<DataEntity, DataEntityMapping> Create(TriggerTask task, DataEntityMapping item)
        {
            var collection = new DataMappingTriggerFactoryCollection<DataEntity, DataEntityMapping>();

            var triggers = new DataEntityTriggerFactoryCollection();

            foreach (var trigger in triggers)
            {
                collection.TryInsert(task, item, trigger);
            }

            return collection;
        }
    }

    public sealed class DataPropertyMappingTriggerFactoryCollectionFactory : IDataMappingTriggerFactoryCollectionFactory<DataProperty, DataPropertyMapping>
    {
        public IDataMappingTriggerFactoryCollection<DataProperty, DataPropertyMapping> Create(TriggerTask task, DataPropertyMapping item)
        {
            var collection = new DataMappingTriggerFactoryCollection<DataProperty, DataPropertyMapping>();

            var triggers = new DataPropertyTriggerFactoryCollection();

            foreach (var trigger in triggers)
            {
                collection.TryInsert(task, item, trigger);
            }

            return collection;
        }
    }
}
