using System;
using Framework.Converters;
using Framework.Presentation;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree leaf over a value (property or variable); it filters a plan down to itself.
    /// </summary>
    public abstract class ValueViewModel<T> : ModelElementViewModel<T>, IValueViewModel where T : class, IModelElement, new()
    {
        public IModelElement Value
        {
            get { return Item; }
        }

        public IConverter Converter { get; set; }

        public abstract Guid ModelUid { get; }
        public abstract Guid EntityUid { get; }
        public abstract IModelClassifier Classifier { get; }

        public Guid PropertyUid
        {
            get { return Item.Uid; }
        }

        protected ValueViewModel(T item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
