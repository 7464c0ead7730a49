/*
 * Holds helpers that query and maintain an entity mapping: identity-policy tests on its source
 * connection, rebuilding its defaults and constraints from a model entity, and removing it from
 * its source.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using Framework.Application.Data;
    using Inject.Models.Runtime;

    public static class DataEntityMappingExtensions
    {
        public static Boolean IsIdentityAlwaysOn(this DataEntityMapping entity)
        {
            return entity.Source.Connection.IdentityPolicy == IdentityPolicy.AlwaysOn;
        }

        public static Boolean IsIdentityOnOrOff(this DataEntityMapping entity)
        {
            // True only when the policy is AlwaysOff and at least one property is both primary key
            // and auto-increment; any other policy gives false.
            return entity.Source.Connection.IdentityPolicy == IdentityPolicy.AlwaysOff ? entity.Properties.Any(p => p.IsPrimaryKey && p.AutoIncrement) : false;
        }

        public static void Update(this DataEntityMapping mapping, DataEntity entity)
        {
            // Defaults are cleared before the factory runs, so repeated calls rebuild the
            // mapping's defaults rather than accumulate them; the factory is given the mapping and
            // adds to it itself.
            if (mapping.Defaults.Count > 0)
            {
                mapping.Defaults.Clear();
            }

            foreach (DataProperty property in entity.Properties)
            {
                DataPropertyDefaultFactory.Create(mapping, property);
            }

            if (mapping.Constraints.Count > 0)
            {
                mapping.Constraints.Clear();
            }

            // One DataIntegrityConstraint is added per association, so the constraint count always
            // equals the entity's association count after the call.
            foreach (DataAssociation association in entity.Associations)
            {
                mapping.Constraints.Add(new DataIntegrityConstraint(association));
            }
        }

        public static Boolean Delete(this DataEntityMapping entity)
        {
            // Returns the collection's Remove result, which is false when the mapping is not in
            // its source's entity list.
            return entity.Source.Entities.Remove(entity);
        }
    }
}
