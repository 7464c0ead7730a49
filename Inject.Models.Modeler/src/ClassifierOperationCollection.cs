/*
 * Keeps a Model's Operations list in step with each operation's Model back-reference. Inserting an
 * operation first removes it from the Operations of the Model it currently names, then points it
 * at the new Model.
 */
using System.Collections.Generic;


namespace Inject.Models.Modeler
{
    public class ClassifierOperationCollection : ElementCollection<Model, ClassifierOperation>
    {
        public ClassifierOperationCollection(Model parent)
            : base(parent)
        {
        }

        public ClassifierOperationCollection(Model parent, ClassifierOperationCollection original)
            : base(parent, original)
        {
        }

        protected override void InsertItem(Model parent, ClassifierOperation item)
        {
            if (item.Model != null) item.Model.Operations.Remove(item);
            item.Model = parent;
        }
    }
}
