/*
 * Rebuilds a data entity mapping's trigger list from the automatic trigger factories. The current
 * triggers are first gathered into a separate collection and the list is cleared. Then, for each
 * auto factory that accepts the mapping, the earlier trigger for that factory is reused if there
 * is one, and otherwise a new trigger is created.
 */
using System;
using System.Linq;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class DataEntityMappingTriggerCollectionBuilder
    {
        private static readonly DataEntityTriggerFactoryCollection _Factories;

        private static DataEntityTriggerFactoryCollection Factories
        {
            get { return _Factories; }
        }

        static DataEntityMappingTriggerCollectionBuilder()
        {
            _Factories = new DataEntityTriggerFactoryCollection();
        }

        public static void Build(DataEntityMapping mapping)
        {
            // Built from the current triggers before they are cleared, so earlier triggers can
            // still be looked up by factory below.
            MappingElementTriggerCollection<DataEntity, DataEntityMapping> triggers =
                new MappingElementTriggerCollection<DataEntity, DataEntityMapping>(mapping.Triggers);

            if (mapping.Triggers.Count > 0)
            {
                mapping.Triggers.Clear();
            }

            // Triggers whose factory is not auto, or whose factory rejects the mapping, are
            // dropped, and the new order follows Factories.
            foreach (ITriggerFactory<DataEntity, DataEntityMapping> factory in Factories.Where(f => f.Auto))
            {
                if (factory.Accept(mapping, true))
                {
                    MappingElementTrigger<DataEntity, DataEntityMapping> @t =
                         triggers.SingleOrDefault(_ => factory.Equals(_.Factory));
                    if (@t == null)
                    {
                        @t = new DataEntityMappingTrigger(factory);
                    }
                    mapping.Triggers.Add(@t);
                }
            }

        }
    }

}
