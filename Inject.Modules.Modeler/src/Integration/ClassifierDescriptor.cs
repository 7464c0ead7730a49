/*
 * Exposes a Classifier's outgoing associations and operations to the property grid as descriptor
 * lists, built on each read by filtering the model's shared collections on FromUid. Add, remove
 * and move calls from the collection editors change those model-wide collections. Because of this,
 * the move helpers translate positions in the filtered list into positions in the full model list
 * before moving anything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Framework.Integration;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Modules.Modeler.Controls;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Classifier")]
    public class ClassifierDescriptor : ModelElementDescriptor<Classifier>
    {
        [Editor(typeof(AssociationCollectionEditor), typeof(AssociationCollectionEditor))]
        public List<AssociationDescriptor> Associations
        {
            get { return BuildAssociations(); }
        }
        [Editor(typeof(ClassifierOperationCollectionEditor), typeof(ClassifierOperationCollectionEditor))]
        public List<ClassifierOperationDescriptor> Operations
        {
            get { return BuildOperations(); }
        }
        public ClassifierDescriptor(Classifier classifier)
            : base(classifier)
        {
        }
        private List<AssociationDescriptor> BuildAssociations()
        {
            var associations = new List<AssociationDescriptor>();
            // Only associations that start at this classifier are listed, in model order.
            var entityAssociations = from a in Item.Model.Associations where a.FromUid == Item.Uid select a;
            foreach (Association association in entityAssociations)
            {
                associations.Add(new AssociationDescriptor(association));
            }

            return associations;
        }
        private List<ClassifierOperationDescriptor> BuildOperations()
        {
            var operations = new List<ClassifierOperationDescriptor>();
            var entityOperations = from o in Item.Model.Operations where o.FromUid == Item.Uid select o;
            foreach (var entityOperation in entityOperations)
            {
                // Only Aggregation and Unpivot operations get a descriptor; any other kind of
                // operation starting here is left out, so dialog indexes count only these two
                // kinds.
                if (entityOperation is Aggregation)
                {
                    operations.Add(new AggregationDescriptor(entityOperation as Aggregation));
                }
                else if (entityOperation is Unpivot)
                {
                    operations.Add(new UnpivotDescriptor(entityOperation as Unpivot));
                }
            }

            return operations;
        }
        public void SetFrom(AssociationDescriptor descriptor)
        {
            descriptor.SetFrom(Item);
        }
        public void Remove(AssociationDescriptor descriptor)
        {
            // SingleOrDefault throws if two associations share the Uid; an unknown Uid does
            // nothing.
            Association association = Item.Model.Associations.SingleOrDefault(a => a.Uid == descriptor.Uid);
            if (association != null)
            {
                Item.Model.Associations.Remove(association);
            }
        }
        public void SetFrom(ClassifierOperationDescriptor descriptor)
        {
            descriptor.SetFrom(Item);
        }
        public void Remove(ClassifierOperationDescriptor descriptor)
        {
            ClassifierOperation operation = Item.Model.Operations.SingleOrDefault(a => a.Uid == descriptor.Uid);
            if (operation != null)
            {
                Item.Model.Operations.Remove(operation);
            }
        }
        /// <summary>
        /// Indexes are positions in this classifier's associations as its dialog lists them; the
        /// association takes the model position of the one whose place it takes.
        /// </summary>
        public void Move(int oldIndex, int newIndex)
        {
            Move(Item.Model.Associations, BuildAssociations().Select(a => a.Uid).ToList(), oldIndex, newIndex);
        }
        /// <summary>
        /// The same for this classifier's operations, as their dialog lists them.
        /// </summary>
        public void MoveOperation(int oldIndex, int newIndex)
        {
            Move(Item.Model.Operations, BuildOperations().Select(o => o.Uid).ToList(), oldIndex, newIndex);
        }
        /// <summary>
        /// Moves the model element at the old dialog position onto the model position of the
        /// element at the new one. Example: model [A, X, B, C] where X belongs to another
        /// classifier, and dialog [A, B, C]. Move(0, 2) resolves A to position 0 and C to position
        /// 3, then calls list.Move(0, 3), giving [X, B, C, A], which the dialog shows as [B, C, A].
        /// </summary>
        private static void Move<T>(ObservableCollection<T> list, IList<Guid> uids, int oldIndex, int newIndex) where T : IElement
        {
            // Single throws if a Uid is missing from the list or appears in it twice.
            Func<Guid, int> position = uid => list.IndexOf(list.Single(e => e.Uid == uid));
            list.Move(position(uids[oldIndex]), position(uids[newIndex]));
        }
    }
}
