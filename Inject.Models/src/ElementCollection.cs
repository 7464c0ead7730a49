/*
 * Observable list of child elements owned by a parent. Each non-null item is stored first and then
 * passed with the parent to the abstract InsertItem hook. The copy constructor fills the list with
 * clones of another collection's items.
 */
using Framework.Collections;
using System.Xml.Serialization;

namespace Inject.Models
{
    public abstract class ElementCollection<TParent, TChild> : ObservableList<TChild>
        where TParent : IElement
        where TChild : IElement<TChild>
    {
        #region Properties
        [XmlIgnore]
        protected TParent Parent { get { return _Parent; } }
        #endregion

        #region Fields
        private readonly TParent _Parent;
        #endregion

        #region Constructors
        public ElementCollection(TParent parent)
        {
            _Parent = parent;
        }

        /// <summary>
        /// this(parent) runs first, so the hook receives the new parent for every cloned item.
        /// </summary>
        public ElementCollection(TParent parent, ElementCollection<TParent, TChild> original)
            : this(parent)
        {
            CopyFrom(original);
        }
        #endregion

        #region Methods
        protected virtual void CopyFrom(ElementCollection<TParent, TChild> original)
        {
            foreach (var item in original)
                Add(item.Clone());
        }
        #endregion

        #region Override methods
        protected override void InsertItem(int index, TChild item)
        {
            base.InsertItem(index, item);
            // Null items are stored but skip the hook.
            if (item != null)
                InsertItem(Parent, item);
        }
        #endregion

        #region Abstract
        protected abstract void InsertItem(TParent parent, TChild item);
        #endregion
    }
}
