using Framework.Presentation;
using Inject.Models.Modeler;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Model tree node over one model element, named and drawn after it.
    /// </summary>
    public abstract class ModelElementViewModel<T> : TreeViewItemModel<T> where T : class, IModelElement, new()
    {
        public virtual string Name
        {
            get { return Item.Name; }
        }

        public virtual string IconPackUri
        {
            get { return string.Format("/Inject.Resources;component/Assets/Images/{0}_16x16.png", Item.GetType().Name); }
        }

        protected ModelElementViewModel(T item, ITreeViewItemModel parent)
            : base(item, parent)
        {
        }
    }
}
