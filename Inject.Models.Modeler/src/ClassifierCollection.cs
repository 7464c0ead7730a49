using Inject.Models.Modeler;
using System.Collections.Generic;
using System.Linq;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Classifier collection that also removes links touching a removed classifier.
    /// </summary>
    public class ClassifierCollection : ElementCollection<Model, Classifier>
    {
        public ClassifierCollection(Model parent) : base(parent)
        {
    
        }

        public ClassifierCollection(Model parent, ClassifierCollection original) : base(parent, original)
        {

        }

        private void RemoveAssociations(Classifier classifier)
        {
            // Copied to a list first so removing does not change the sequence being enumerated.
            List<Association>  associations = Parent.Associations.Where(a => a.FromUid == classifier.Uid || a.ToUid == classifier.Uid).ToList();

            for (var i = associations.Count - 1; i >= 0; --i)
            {
                Parent.Associations.Remove(associations[i]);
            }
        }

        private void RemoveOperations(Classifier classifier)
        {
            List<ClassifierOperation> operations = Parent.Operations.Where(a => a.FromUid == classifier.Uid || a.ToUid == classifier.Uid).ToList();

            for (var i = operations.Count - 1; i >= 0; --i)
            {
                Parent.Operations.Remove(operations[i]);
            }
        }

        /// <summary>
        /// A classifier belongs to one model: it leaves its old model before joining this one.
        /// </summary>
        protected override void InsertItem(Model parent, Classifier item)
        {
            if (item.Model != null)
            {
                item.Model.Classifiers.Remove(item);
            }

            item.Model = parent;
        }

        /// <summary>
        /// Links are removed before the classifier itself, while its Uid can still be read at this
        /// index.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            Classifier classifier = this[index];
       
            RemoveAssociations(classifier);
            RemoveOperations(classifier);

            base.RemoveItem(index);
        }
    }
}
