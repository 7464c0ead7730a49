using Inject.Models.Modeler;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Keeps each association's Model pointing at the model that holds it.
    /// </summary>
    public class AssociationCollection : ElementCollection<Model, Association>
    {
        public AssociationCollection(Model parent) : base(parent)
        {
    
        }

        public AssociationCollection(Model parent, AssociationCollection original) : base(parent, original)
        {

        }

        /// <summary>
        /// An association lives in one model only: it is taken out of its previous model before
        /// being attached here.
        /// </summary>
        protected override void InsertItem(Model parent, Association item)
        {
            if (item.Model != null)
            {
               item.Model.Associations.Remove(item);
            }

            item.Model = parent;
        }
    }
}
