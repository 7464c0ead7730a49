/*
 * Rebuilds the trigger list of a DataPropertyMapping from the shared
 * DataPropertyTriggerFactoryCollection, keeping an earlier trigger whenever its factory still
 * applies.
 */
using System;
using System.Linq;
using Framework.Application.Data;
using Inject.Models.Modeler;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class DataPropertyMappingTriggerCollectionBuilder
    {
        private static readonly DataPropertyTriggerFactoryCollection _Factories;
        private static DataPropertyTriggerFactoryCollection Factories { get { return _Factories; } }

        static DataPropertyMappingTriggerCollectionBuilder()
        {
            _Factories = new DataPropertyTriggerFactoryCollection();                       
        }

        public static void Build(DataPropertyMapping mapping)
        {
            var previews = new MappingElementTriggerCollection<DataProperty, DataPropertyMapping>(mapping.Triggers);
            if (mapping.Triggers.Count > 0) mapping.Triggers.Clear();

            // Only factories flagged Auto are applied, so triggers from other factories are
            // dropped on every rebuild.
            foreach (var factory in Factories.Where(f => f.Auto))
            {
                if (!factory.Accept(mapping, true)) continue;

                // Reuse matches by factory equality; more than one earlier match makes
                // SingleOrDefault throw.
                var trigger = previews.SingleOrDefault(t => factory.Equals(t.Factory)) ?? new DataPropertyMappingTrigger(factory);
                mapping.Triggers.Add(trigger);
            }            
        }
    }    
}
