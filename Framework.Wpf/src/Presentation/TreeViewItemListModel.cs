/*
 * Presents a tree node's children of the matching item type as a list view model and keeps the
 * list in step with the node. Adds and removes are sent to the node, and the list follows by
 * handling the children collection's change events, which Dispose detaches.
 */
using Framework.Collections;
using System.Collections.Specialized;
using System.Linq;

namespace Framework.Presentation
{
    public class TreeViewItemListModel<TEntity> : ListViewModel<TEntity> where TEntity : class, new()
    {
        private readonly ITreeViewItemModel _TreeViewItem;

        public TreeViewItemListModel(ITreeViewItemModel treeViewItem, bool readOnly)
            : base(readOnly, null, treeViewItem.Children.OfType<IListViewItemModel<TEntity>>())
        {
            _TreeViewItem = treeViewItem;
            (_TreeViewItem.Children as INotifyCollectionChanged).CollectionChanged += OnCollectionChanged;
        }

        public TreeViewItemListModel(ITreeViewItemModel treeViewItem)
            : this(treeViewItem, false)
        {
        }

        private ITreeViewItemModel TreeViewItem
        {
            get { return _TreeViewItem; }
        }

        protected override void OnAddNew(IListViewItemModel<TEntity> model)
        {
            // The new child reaches Items, and is selected, only through OnCollectionChanged.
            TreeViewItem.AddNewChild();
        }

        protected override void OnRemove(IListViewItemModel<TEntity> model)
        {
            TreeViewItem.RemoveChild(SelectedItem as ITreeViewItemModel);
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e != null)
            {
                // Only Add and Remove are mirrored; Reset, Replace and Move leave Items unchanged.
                if (e.Action == NotifyCollectionChangedAction.Add)
                {
                    foreach (var item in e.NewItems)
                    {
                        if (item is IListViewItemModel<TEntity> model)
                        {
                            Items.Add(model);
                            SelectedItem = model;
                        }
                    }
                }
                else
                if (e.Action == NotifyCollectionChangedAction.Remove)
                {
                    foreach (var item in e.OldItems)
                    {
                        if (item is IListViewItemModel<TEntity> model)
                            Items.Remove(model);
                    }
                }

                UpdateCommandExecutionStatus();
            }
        }

        public override void Dispose()
        {
            (_TreeViewItem.Children as INotifyCollectionChanged).CollectionChanged -= OnCollectionChanged;
            base.Dispose();
        }
    }
}
