/*
 * Wraps an Association so the property grid can edit it, showing the source end as read-only text
 * and the target end as a classifier combo box. Choosing a new target renames the association
 * after that target and regenerates its references from the target's key properties. References
 * reach the grid as ReferenceDescriptor wrappers built fresh on each read. Further members attach
 * the association to a model, remove or reorder references, and list the candidate target
 * classifiers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Inject.Modules.Modeler.Controls;
using Inject.Modules.Infrastructure.Integration;
using Inject.Models.Modeler;
using System;
namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Association")]
    public class AssociationDescriptor:ElementDescriptor<Association>,IClassifierSelector,IElementDescriptor,ICloneable
    {
        /// <summary>
        /// Falls back to the source classifier's name when the association's own Name is null or
        /// empty.
        /// </summary>
        public override string Name
        {
            get
            {
                if(!String.IsNullOrEmpty(Item.Name))
                    return base.Name;
                else
                    return this.Item.From.Name;
            }
        }
        [Category("Ends")]
        public string From { get { return Item.From.Name; } }
        [Category("Ends")]
        [Editor(typeof(ClassifierComboBoxEditor), typeof(ClassifierComboBoxEditor))]
        public Classifier To
        {
            get { return Item.To; }
            // Nothing happens when the same classifier is chosen again. A new value must be
            // non-null, since its Name is read.
            set {
                if (Item.To != value)
                {
                    Item.To = value;
                    Item.Name=value.Name;
                    BuildReferences(value);
                }
            }
        }
        [Editor(typeof(ReferenceCollectionEditor), typeof(ReferenceCollectionEditor))]
        public List<ReferenceDescriptor> References { get { return GetReferences(); } }
        public AssociationDescriptor(Association association) : base(association)
        {

        }
        public AssociationDescriptor():this(new Association()) {

        }

        /// <summary>
        /// Discards all existing references and adds one per key property of the target. For
        /// example, a target with two key properties yields exactly two references, each pointing
        /// its To at one key. The grid is then notified that References changed.
        /// </summary>
        private void BuildReferences(Classifier toClassifier) {
            if(Item.References.Count>0)
                    Item.References.Clear();
            var toKeys = toClassifier.Properties.Where(p => p.IsKey);
            foreach(var toKey in toKeys) {
                Item.References.Add(new Reference()
                {
                    To = toKey
                });
            }
            NotifyPropertyChanged(() => References);
        }

        /// <summary>
        /// Builds a new list of new wrappers on every call, so changes to the returned list do not
        /// alter Item.References.
        /// </summary>
        public List<ReferenceDescriptor> GetReferences() {
            return Item.References.Select(r => new ReferenceDescriptor(r)).ToList();
        }

        /// <summary>
        /// Registers the association in the source classifier's model and records the source's Uid;
        /// from must be non-null and belong to a model.
        /// </summary>
        public void SetFrom(Classifier from) {
            from.Model.Associations.Add(Item);
            Item.FromUid = from.Uid;
        }

        public void SetAssociation(ReferenceDescriptor descriptor) {
            descriptor.SetAssociation(Item);
        }

        /// <summary>
        /// Matches by Uid. No match leaves the references unchanged, and SingleOrDefault throws if
        /// several references share the Uid.
        /// </summary>
        public void Remove(ReferenceDescriptor descriptor) {
            var item = Item.References.SingleOrDefault(r => r.Uid == descriptor.Uid);
            if (item != null) {
                Item.References.Remove(item);
            }
        }

        public void Move(int oldIndex, int newIndex) {
            Item.References.Move(oldIndex, newIndex);
        }

        /// <summary>
        /// The parameter is ignored; adding is allowed only once both ends are set.
        /// </summary>
        public bool CanAddReference(object parameter) {
            return Item.From != null && Item.To != null;
        }

        /// <summary>
        /// Offers every classifier in the model except the source, so an association cannot target
        /// its own source.
        /// </summary>
        public List<object> GetClassifiers() {
            var items = new List<object>();
            items.AddRange(Item.Model.Classifiers.Where(c => c.Uid != Item.From.Uid));
            return items;
        }

        /// <summary>
        /// The clone wraps the same Association instance, so edits through either descriptor affect
        /// one shared item.
        /// </summary>
        public object Clone()
        {
            return new AssociationDescriptor(Item);
        }
    }
}
