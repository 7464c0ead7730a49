/*
 * Wraps a list in a read-only view for binding and tracks one selected item, raising a property
 * change only when a different object is chosen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

namespace Framework.Presentation
{
    public class ReadOnlyCollectionViewModel<TEntity> : ViewModel
    {
        /// <summary>
        /// ReadOnlyCollection wraps the source list, so later changes to that list show through,
        /// while Add or Remove called via Items throw NotSupportedException.
        /// </summary>
        private readonly ReadOnlyCollection<TEntity> _Items;
        public ICollection<TEntity> Items
        {
            get { return _Items; }
        }

        private TEntity _SelectedItem;
        public TEntity SelectedItem
        {
            get { return _SelectedItem; }
            set 
            {
                // Compares references, so an equal but distinct object still raises the event; a
                // value-type TEntity is boxed on each call and always counts as changed.
                if (!ReferenceEquals(_SelectedItem, value))
                {
                    _SelectedItem = value;
                    RaisePropertyChanged(() => SelectedItem);
                }
            }
        }

        public ReadOnlyCollectionViewModel(IList<TEntity> list, bool selectFirst)
        {
            _Items = new ReadOnlyCollection<TEntity>(list);
            // First() throws InvalidOperationException on an empty list, so selectFirst needs at
            // least one item.
            if (selectFirst)
                SelectedItem = Items.First();
        }

        public ReadOnlyCollectionViewModel(IList<TEntity> list) : this(list, false) {}
    }
}
