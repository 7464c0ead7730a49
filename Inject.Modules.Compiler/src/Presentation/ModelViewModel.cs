using System;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Root of the model tree: the model and its classes; it filters a plan down to the model.
    /// </summary>
    public class ModelViewModel : ModelElementViewModel<Model>, IModelElementModel
    {
        public Guid ModelUid { get { return Item.Uid; } }
        public Guid EntityUid { get { return Guid.Empty; } }
        public Guid PropertyUid { get { return Guid.Empty; } }

        public ModelViewModel(Model item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            Expanded = true;
        }

        protected override IElementDescriptor CreateDescriptor()
        {
            return new ModelDescriptor(Item);
        }
    }
}
