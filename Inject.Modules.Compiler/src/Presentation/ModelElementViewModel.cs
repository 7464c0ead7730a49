using System;
using Framework.Presentation;
using Inject.Models.Modeler;
using Inject.Modules.Infrastructure.Integration;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree node over one model element, named and drawn after it; the property view shows
    /// its Title over the grid of its Descriptor.
    /// </summary>
    public abstract class ModelElementViewModel<T> : TreeViewItemModel<T> where T : class, IModelElement, new()
    {
        private readonly Lazy<IElementDescriptor> _Descriptor;

        public virtual string Name
        {
            get { return Item.Name; }
        }

        public string Title
        {
            get { return Name; }
        }

        /// <summary>
        /// Built on first read; null for a node whose element has no descriptor.
        /// </summary>
        public IElementDescriptor Descriptor
        {
            get { return _Descriptor.Value; }
        }

        public virtual string IconPackUri
        {
            get { return string.Format("/Inject.Resources;component/Assets/Images/{0}_16x16.png", Item.GetType().Name); }
        }

        protected ModelElementViewModel(T item, ITreeViewItemModel parent)
            : base(item, parent)
        {
            _Descriptor = new Lazy<IElementDescriptor>(CreateDescriptor);
        }

        protected virtual IElementDescriptor CreateDescriptor()
        {
            return null;
        }
    }
}
