/*
 * Turns a stored DataEntityMapping into a runtime DataEntity for one DataActivity. Scalar fields
 * are copied first, then properties, properties for required defaults, associations and triggers
 * are appended in that order, with DataPropertyFactory and DataAssociationFactory building the
 * children.
 */
using System;
using System.Linq;
using Framework.Integration;
using Inject.Models.Runtime;
using Inject.Models.Runtime;
using CommonServiceLocator;

namespace Inject.Runtime
{
    public sealed class DataEntityFactory
    {
        public static DataEntity Create(DataActivity phase, DataEntityMapping mapping)
        {
            var entity = new DataEntity
                         {
                             Uid = mapping.Uid, 
                             Name = mapping.EntityName, 
                             EntityUid = mapping.EntityUid,
                             Identifier = mapping.EntityName,
                             Schema = mapping.SchemaName,
                             
                             IdentityOn = mapping.IdentityOn,

                             CanSelect = mapping.CanSelect,
                             CanInsert = mapping.CanInsert,
                             CanUpdate = mapping.CanUpdate,
                             CanDelete = mapping.CanDelete
                         };

            foreach (var property in mapping.Properties)
            {
                entity.Properties.Add(DataPropertyFactory.Create(phase, property));
            }

            // A default yields a property only when it is non-nullable, writable and no mapped
            // property shares its name; e.g. a default named Code is skipped if a mapped
            // PropertyName Code exists, so no name appears twice.
            foreach (var property in mapping.Defaults.Where(d => !d.IsNullable && !d.IsReadOnly && mapping.Properties.Count(p => p.PropertyName == d.Name) == 0))
            {
                entity.Properties.Add(DataPropertyFactory.Create(property));
            }

            // Constraints become associations only if they start at this entity and their target
            // name is an entity in mapping.Source.
            foreach (var constraint in mapping.Constraints.Where(c => c.SourceName == entity.Name && mapping.Source.Entities.Count(e => e.EntityName == c.TargetName) > 0))
            {
                entity.Associations.Add(DataAssociationFactory.Create(constraint));
            }

            foreach (var trigger in mapping.Triggers)
            {
                entity.Triggers.Add(trigger.Create(entity, mapping));
            }

            // Activity triggers are appended after the mapping's own.
            foreach (var trigger in phase.Find(mapping))
            {
                entity.Triggers.Add(trigger.Create(entity, mapping));    
            }

            return entity;
        }
    }
}
