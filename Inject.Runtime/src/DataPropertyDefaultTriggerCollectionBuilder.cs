/*
 * Rebuilds the trigger list of a DataPropertyDefault from the single factory registered in the
 * static constructor, keeping an existing trigger when its factory still applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class DataPropertyDefaultTriggerCollectionBuilder
    {
        private static readonly List<ITriggerFactory<DataProperty, DataPropertyDefault>> _Factories;
        private static List<ITriggerFactory<DataProperty, DataPropertyDefault>> Factories { get { return _Factories; } }

        static DataPropertyDefaultTriggerCollectionBuilder()
        {
            _Factories = new List<ITriggerFactory<DataProperty, DataPropertyDefault>>();
            _Factories.Add(new DataPropertyDefaultDefaultValueTriggerFactory());
        }

        public static void Build(DataPropertyDefault mapping)
        {
            var previews = new MappingElementTriggerCollection<DataProperty, DataPropertyDefault>(mapping.Triggers);
            if (mapping.Triggers.Count > 0) mapping.Triggers.Clear();

            foreach (var factory in Factories)
            {
                // A factory that rejects the mapping leaves no trigger.
                if (!factory.Accept(mapping, true)) continue;

                // A trigger from before the rebuild whose Factory equals this factory is reused,
                // otherwise a new one is made; SingleOrDefault throws if two earlier triggers
                // share one factory.
                var trigger = previews.SingleOrDefault(t => factory.Equals(t.Factory)) ?? new DataPropertyDefaultTrigger(factory);
                mapping.Triggers.Add(trigger);
            }            
        }
    }    
}
