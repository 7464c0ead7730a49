/*
 * Builds missing referenced rows for every association in a data source, working on the item sets
 * held in the shared context. Check walks the entities that have associations, in the order the
 * source graph's topological sort yields. For each item and association, it copies the foreign-key
 * values into a fresh item of the target set and inserts that item unless the target set's Single
 * reports a match. Non-nullable foreign-key columns that hold null or DBNull are filled with the
 * provider default on the source item as well. AddKey records each visited entity's key list in a
 * per-instance dictionary.
 */
namespace Inject.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using Framework.Application.Data;
    using Inject.Models.Graphs;
    using Inject.Models.Runtime;
    using Inject.Runtime.Properties;

    public sealed class DataSourceIntegrityCheck
    {
        /// <summary>
        /// Maps an entity Uid to its Key.Keys; filled by AddKey as Check visits entities and their
        /// association targets.
        /// </summary>
        private readonly Dictionary<Guid, Guid[]> _Keys;
        private readonly DataSource _Source;
        private readonly IDataContext<Guid> _Context;

        private Dictionary<Guid, Guid[]> Keys
        {
            get { return _Keys; }
        }

        private DataSource Source
        {
            get { return _Source; }
        }

        private IDataContext<Guid> Context
        {
            get { return _Context; }
        }

        public DataSourceIntegrityCheck(DataSource source, IDataContext<Guid> context)
        {
            _Keys = new Dictionary<Guid, Guid[]>();
            _Source = source;
            _Context = context;
        }

        public void Check()
        {
            DataSourceGraph graph = new DataSourceGraph(Source);
            // Entities without associations are dropped, since they reference nothing whose target
            // rows would need building.
            IEnumerable<DataEntity> entities = graph.TopologicalSort(true, false).Where(e => e.Associations.Count > 0);
            foreach (DataEntity entity in entities)
            {
                AddKey(entity);

                foreach (DataAssociation association in entity.Associations)
                {
                    AddKey(association.Target);
                }

                IItemSet set = Context[entity.EntityUid];
                // Entities whose item set is absent from the context are skipped; likewise below,
                // associations whose target set is absent.
                if (set != null)
                {
                    foreach (IItem item in set)
                    {
                        foreach (DataAssociation association in entity.Associations)
                        {
                            DataEntity target = association.Target;
                            IItemSet targetSet = Context[target.EntityUid];
                            if (targetSet != null)
                            {
                                Boolean allProperties = false;
                                // A new target item is created per source item and association;
                                // its target-side key values are filled from the references below.
                                IItem targetItem = targetSet.Create();
                                foreach (DataReference reference in association.References)
                                {
                                    DataProperty source = reference.Source;
                                    DataProperty targetProperty = reference.Target;
                                    // A reference without a source property is tolerated only on a
                                    // self-referencing association, where it marks the association
                                    // so that no row is inserted. On any other association, it
                                    // stops the whole check with InvalidOperationException.
                                    if (source == null)
                                    {
                                        if (association.IsSelfReferencing)
                                        {
                                            allProperties = true;
                                        }
                                        else
                                        {
                                            String message = String.Format(Resources.IntegrityCheckMissingProperty, reference.SourceName, association.Name, entity.Name);
                                            throw new InvalidOperationException(message);
                                        }
                                    }
                                    else
                                    {
                                        Object value = item[source.PropertyUid];
                                        // For example, a non-nullable foreign key holding DBNull
                                        // gets the provider default, which is written back to the
                                        // source item so the source row and the new target row
                                        // carry the same value.
                                        if (!source.IsNullable && (value == null || value == DBNull.Value))
                                        {
                                            value = source.GetDefault();
                                            item[source.PropertyUid] = value;
                                        }

                                        targetItem[targetProperty.PropertyUid] = value;
                                    }
                                }

                                // Insertion is skipped for a self-referencing association with a
                                // missing source property, and also whenever Single returns true
                                // for the built item.
                                if (!allProperties && !targetSet.Single(targetItem))
                                {
                                    targetSet.Insert(targetItem);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void AddKey(DataEntity entity)
        {
            Guid uid = entity.Uid;
            // Only the first registration of a Uid is kept; entities met again as targets or later
            // in the sort are ignored.
            if (!Keys.ContainsKey(uid))
            {
                Keys.Add(uid, entity.Key.Keys);
            }
        }
    }
}
