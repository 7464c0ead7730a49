/*
 * Base for the property-grid wrappers of classifier operations. From is read-only and shows the
 * source classifier's name, and To is chosen from GetClassifiers. Each change of To calls the
 * overridable Update, so subclasses can rebuild dependent data after the name is refreshed.
 * SetFrom attaches the operation to a classifier's model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Controls;

namespace Inject.Modules.Modeler.Integration
{
    [DisplayName("Operation")]
    public abstract class ClassifierOperationDescriptor : ElementDescriptor<ClassifierOperation>, IClassifierSelector
    {
        [Category("Operation")]
        public string From
        {
            // Throws if the operation has no From classifier yet, so SetFrom must run first.
            get { return Item.From.Name; }
        }
        [Category("Operation")]
        [Editor(typeof(ClassifierComboBoxEditor), typeof(ClassifierComboBoxEditor))]
        public Classifier To
        {
            get { return Item.To; }
            set
            {
                if (Item.To != value)
                {
                    Item.To = value;
                    Update();
                }
            }
        }
        protected ClassifierOperationDescriptor(ClassifierOperation operation)
            : base(operation)
        {
        }
        public void SetFrom(Classifier from)
        {
            // The operation is added to the model before FromUid is set, and nothing checks
            // whether it is already in the collection.
            from.Model.Operations.Add(Item);
            Item.FromUid = from.Uid;
        }
        protected virtual void Update()
        {
            if (Item.From != null && Item.To != null)
            {
                Name = string.Format("{0}/{1}", Item.From.Name, Item.To.Name);
            }
            else if (Item.From != null)
            {
                Name = Item.From.Name;
            }
            else if (Item.To != null)
            {
                Name = Item.To.Name;
            }
        }
        /// <summary>
        /// Offers every other classifier in the model that has at least one key property, matching
        /// AggregationDescriptor.Update, which builds one aggregate per key property of the target.
        /// </summary>
        public List<object> GetClassifiers()
        {
            return new List<object>(
                    from c in Item.Model.Classifiers where c.Uid != Item.From.Uid && c.Properties.Any(p => p.IsKey) select c
                );
        }
        public abstract object Clone();
    }
}
