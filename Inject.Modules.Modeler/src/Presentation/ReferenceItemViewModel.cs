using Framework.Presentation;
using Inject.Models.Modeler;

namespace Inject.Modules.Modeler.Presentation
{
    /// <summary>
    /// One reference row of an association; deleting it takes it out of the association.
    /// </summary>
    public class ReferenceItemViewModel : ListViewItemModel<Reference>
    {
        private readonly Association _Association;

        public ReferenceItemViewModel(Reference item, Association association)
            : base(item)
        {
            _Association = association;
        }

        protected override void OnDelete(object var)
        {
            _Association.References.Remove(Item);
        }
    }
}
