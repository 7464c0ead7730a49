/*
 * Properties owned by a Classifier. Inserting a property takes it out of any classifier it was in,
 * sets its Classifier and its formula's back-reference, and builds the formula. Removing a
 * property first deletes, across the whole model, the association references, aggregation
 * aggregates and unpivot mappings that use it as source or target, and then takes it out of the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class PropertyCollection : ElementCollection<Classifier, Property>
    {
        public PropertyCollection(Classifier parent)
            : base (parent)
        {
        }

        public PropertyCollection(Classifier parent, PropertyCollection original)
            : base (parent, original)
        {
        }

        private void RemoveReferences(Property property)
        {
            Guid    classifierUid = Parent.Uid;
            Guid    propertyUid = property.Uid;

            var associations = Parent.Model.Associations;

            // Matches a reference that starts at this property within an association from this
            // classifier, or one that ends at this property in any association. Because && binds
            // before ||, the target test is not restricted by classifier.
            var list = (from assoc in associations.SelectMany(a => a.References, (a, r) => new { Association = a, Reference = r })
                        where assoc.Association.FromUid == classifierUid && assoc.Reference.FromUid == propertyUid ||
                              assoc.Reference.ToUid == propertyUid
                        select assoc.Reference).ToList();

            // ToList captures the matches first, because removing entries while the query is still
            // reading References would change the collection being enumerated.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Association.References.Remove(list[i]);
            }
        }

        private void RemoveAggregates(Property property)
        {
            Guid    classifierUid = Parent.Uid;
            Guid    propertyUid = property.Uid;

            // Only Aggregation operations are searched, with the same source and target rule
            // applied to their Aggregates.
            var operations = Parent.Model.Operations.OfType<Aggregation>();

            var list = (from assoc in operations.SelectMany(a => a.Aggregates, (a, r) => new { Aggregation = a, Aggregate = r })
                        where assoc.Aggregation.FromUid == classifierUid && assoc.Aggregate.FromUid == propertyUid ||
                              assoc.Aggregate.ToUid == propertyUid
                        select assoc.Aggregate).ToList();

            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Aggregation.Aggregates.Remove(list[i]);
            }
        }

        private void RemoveUnpivot(Property property)
        {
            Guid    classifierUid = Parent.Uid;
            Guid    propertyUid = property.Uid;

            // The same rule again, applied to the Mapping entries of Unpivot operations.
            var operations = Parent.Model.Operations.OfType<Unpivot>();

            var list = (from assoc in operations.SelectMany(a => a.Mapping, (a, r) => new { Unpivot = a, Mapping = r })
                        where assoc.Unpivot.FromUid == classifierUid && assoc.Mapping.FromUid == propertyUid ||
                              assoc.Mapping.ToUid == propertyUid
                        select assoc.Mapping).ToList();

            for (int i = list.Count - 1; i >= 0; i--)
            {
                list[i].Unpivot.Mapping.Remove(list[i]);
            }
        }
        
        protected override void InsertItem(Classifier parent, Property item)
        {
            // A property belongs to one classifier at a time, so adding it here first removes it
            // from its previous classifier's list.
            if (item.Classifier != null)
                item.Classifier.Properties.Remove(item);

            item.Classifier = parent;
            item.Formula.Property = item;
            // Build runs last, after both the Classifier link and the formula's Property link are
            // in place.
            item.Formula.Build();
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];

            // Cleanup runs before the base removal, while this[index] still identifies the
            // property.
            RemoveReferences(item);
            RemoveAggregates(item);
            RemoveUnpivot(item);

            base.RemoveItem(index);
        }
    }
}
