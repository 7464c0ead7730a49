/*
 * Builds the composite entity for a data entity mapping by cloning the user definition whose
 * entity Uid equals the mapping's composite Uid. The definitions are searched on the mapping
 * source's connection. The clone receives the mapping's Uid and entity Uid, and each of its
 * component properties is linked to a mapped property Uid when a property mapping matches it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Inject.Models.Runtime;

namespace Inject.Runtime
{
    public sealed class DataCompositeEntityFactory
    {
        public static DataCompositeEntity Create(DataActivity phase, DataEntityMapping mapping)
        {
            // Cast throws if any definition on the connection is not a UserDefinitionEntity, and
            // SingleOrDefault throws if more than one definition matches.
            UserDefinitionEntity definition =
                mapping.Source.Connection.Definitions
                    .Cast<UserDefinitionEntity>()
                    .Where(d => d.Entity.Uid == mapping.CompositeUid)
                    .SingleOrDefault();

            if (definition != null)
            {
                DataCompositeEntity entity = definition.Entity.Clone();
                entity.Uid = mapping.Uid;
                entity.EntityUid = mapping.EntityUid;

                IEnumerable<DataComponentProperty> components =
                    entity.Properties.OfType<DataComponentProperty>();

                foreach (DataComponentProperty property in components)
                {
                    // A match needs component name, component schema and property name to equal
                    // the property's ComponentName, ComponentSchema and Identifier; two matches
                    // throw.
                    DataPropertyMapping pMapping =
                        mapping.Properties.Where(p => p.ComponentName == property.ComponentName && p.ComponentSchema == property.ComponentSchema && p.PropertyName == property.Identifier )
                            .SingleOrDefault();

                    // Component properties with no matching mapping keep the PropertyUid the clone
                    // already carried.
                    if (pMapping != null)
                    {
                        property.PropertyUid = pMapping.PropertyUid;
                    }
                }

                return entity;
            }

            // Reached only when no definition matches the composite Uid.
            throw new InvalidOperationException("No definition found with the element Uid");
        }

    }
}
