using System;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;
using Inject.Modules.Modeler.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree node of a class and its properties; it filters a plan down to the class.
    /// </summary>
    public class ClassifierViewModel : ModelElementViewModel<Classifier>, IModelElementModel
    {
        public Guid ModelUid { get { return Item.Model.Uid; } }
        public Guid EntityUid { get { return Item.Uid; } }
        public Guid PropertyUid { get { return Guid.Empty; } }

        public ClassifierViewModel(Classifier item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            foreach (var property in Item.Properties)
                InsertChild(new PropertyViewModel(property, this));
        }

        protected override IElementDescriptor CreateDescriptor()
        {
            return new ClassifierDescriptor(Item);
        }
    }
}
