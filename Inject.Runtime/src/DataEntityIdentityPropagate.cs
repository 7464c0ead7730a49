/*
 * Carries changed identity values of one entity over to the foreign-key columns of the entities
 * that depend on it. Propagate reads the entity's identity property and its item set from the
 * shared context. For each dependency association, it finds the reference that points at that
 * identity property and rewrites the matching rows in the dependent entity's item set.
 */
namespace Inject.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Framework.Application.Data;
    using Inject.Models.Runtime;

    public sealed class DataEntityIdentityPropagate
    {
        private readonly IDataEntity _Entity;
        private readonly IDataContext<Guid> _Context;

        private IDataEntity Entity
        {
            get { return _Entity; }
        }

        private IDataContext<Guid> Context
        {
            get { return _Context; }
        }

        public DataEntityIdentityPropagate(IDataEntity entity, IDataContext<Guid> context)
        {
            _Entity = entity;
            _Context = context;
        }

        public void Propagate()
        {
            IDataProperty foreignKey = Entity.GetIdentityProperty();
            IItemSet targetSet = Context[Entity.EntityUid];
            foreach (DataAssociation association in Entity.GetDependencies().Cast<DataAssociation>())
            {
                // SingleOrDefault throws if an association has more than one reference to the
                // identity property; an association with none is skipped by the null check below.
                DataReference reference = association.References.SingleOrDefault(r => r.Target == foreignKey);
                IItemSet sourceSet = Context[association.Source.EntityUid];
                if (reference != null && sourceSet != null)
                {
                    Guid propertyUid = reference.Source.PropertyUid;
                    
                    // Pairs every item of the entity's own set with its atom for the identity
                    // column, so each identity value is handled one atom at a time.
                    var data = from i in targetSet from a in i where a.Key == foreignKey.PropertyUid select new { i, a };
                    foreach (var d in data)
                    {
                        // The atoms of the identity column must be TrackingAtom instances, or this
                        // cast throws InvalidCastException.
                        TrackingAtom sourceAtom = (TrackingAtom)d.a;
                        // Dependent rows are chosen by the atom's EqualsPrevious test on their
                        // foreign-key value and then given the atom's current Value.
                        foreach (IItem sourceItem in sourceSet.Where(i => sourceAtom.EqualsPrevious(i[propertyUid])))
                        {
                            sourceItem[propertyUid] = sourceAtom.Value;
                        }
                    }
                }
            }
        }
    }
}
