/*
 * Builds a tree node over an entity with lazy child loading, expansion and child editing. A node
 * implementing ILazyLoadingNode with LoadDummy starts with one Dummy child, so it is not a leaf
 * before its real children exist. The first time it is selected or expanded, TryToLoadChildren
 * clears that placeholder and calls LoadChildren, and Loaded keeps it from loading again.
 * Expanding also expands ancestors and, by default, selects the first child.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;

using Microsoft.Practices.Prism.Commands;

using Framework.Collections;
using Framework.Integration;

namespace Framework.Presentation
{
    public class TreeViewItemModel<TEntity> : ListViewItemModel<TEntity>, ITreeViewItemModel
        where TEntity : class, new()
    {
        private readonly Func<TEntity, TreeViewItemModel<TEntity>, ITreeViewItemModel> _FactoryDelegate;
        private readonly ObservableCollection<ITreeViewItemModel> _Children;
        private bool _Expanded;

        protected Func<TEntity, TreeViewItemModel<TEntity>, ITreeViewItemModel> FactoryDelegate
        {
            get { return _FactoryDelegate; }
        }

        public IList<ITreeViewItemModel> Children
        {
            get { return _Children; }
        }

        public override bool Selected
        {
            get { return base.Selected; }
            set
            {
                // Loading runs on every true assignment, but once a load succeeds Loaded makes
                // repeats do nothing.
                base.Selected = value;
                if (value)
                {
                    TryToLoadChildren();
                }
            }
        }

        public virtual bool Expanded
        {
            get { return _Expanded; }
            set
            {
                if (value != _Expanded)
                {
                    _Expanded = value;
                    RaisePropertyChanged(() => Expanded);
                    // Expands ancestors one by one up to the root; the chain stops early at an
                    // ancestor already expanded.
                    if (_Expanded && !IsRoot)
                    {
                        Parent.Expanded = true;
                    }

                    if (value)
                    {
                        TryToLoadChildren();
                    }

                    // Runs after loading, so the first real child rather than the placeholder is
                    // selected; selecting it may load that child's children in turn.
                    if (_Expanded && !IsLeaf && SelectFirstChildOnExpand)
                    {
                        _Children[0].Selected = true;
                    }
                }
            }
        }

        public ITreeViewItemModel Parent { get; set; }

        public bool IsRoot
        {
            get { return Parent == null; }
        }

        public virtual bool IsLeaf
        {
            get { return Children.Count == 0; }
        }

        public virtual bool IsLeafOnly
        {
            get { return false; }
        }

        protected bool SelectFirstChildOnExpand { get; set; }

        private bool Loaded { get; set; }

        protected TreeViewItemModel(TEntity item, ITreeViewItemModel parent, Func<TEntity, TreeViewItemModel<TEntity>, ITreeViewItemModel> factoryDelegate)
            : base(item)
        {
            _Children = new ObservableCollection<ITreeViewItemModel>();
            _FactoryDelegate = factoryDelegate;
            SelectFirstChildOnExpand = true;
            Parent = parent;
            if (this is ILazyLoadingNode && (this as ILazyLoadingNode).LoadDummy)
            {
                Children.Add(new TreeViewItemModel<Dummy>(new Dummy(), this));
            }
        }

        protected TreeViewItemModel(TEntity item, ITreeViewItemModel parent)
            : this(item, parent, null)
        {
        }

        protected bool TryToReloadChildren()
        {
            if (Loaded)
            {
                // Clearing Loaded makes the next call run LoadChildren again; existing children
                // are cleared first only when LoadDummy is set.
                Loaded = false;
            }

            return TryToLoadChildren();
        }

        protected bool TryToLoadChildren()
        {
            if (this is ILazyLoadingNode && !Loaded)
            {
                ILazyLoadingNode lazy = this as ILazyLoadingNode;

                if (lazy.LoadDummy && Children.Count > 0)
                {
                    Children.Clear();
                }
                // If LoadChildren returns false, Loaded stays false and the next selection or
                // expansion tries again.
                Loaded = lazy.LoadChildren();
            }

            return Loaded;
        }

        public void AddNewChild()
        {
            if (FactoryDelegate != null)
            {
                ITreeViewItemModel child = FactoryDelegate.Invoke(base.Item, this);

                if (child != null)
                {
                    InsertChild(child);
                }
            }
        }

        public void InsertChild(ITreeViewItemModel child)
        {
            if (child != null)
            {
                Children.Add(child);
                child.Parent = this;
            }
        }

        public void RemoveChild(ITreeViewItemModel child)
        {
            // The child's DeleteCommand runs first, so whatever it deletes is gone before the
            // child is detached.
            child.DeleteCommand.Execute(null);
            Children.Remove(child);
            child.Parent = null;
        }

        public void MoveChild(ITreeViewItemModel child, int move)
        {
            // move is a relative offset: with [A, B, C], moving B by +1 gives target 2 and [A, C,
            // B]; by +2, target 3 is out of range and nothing moves. The child must be in the
            // list.
            int current = Children.IndexOf(child);
            int target = current + move;

            if (target >= 0 && target < Children.Count)
            {
                _Children.Move(current, target);
            }
        }

        public void InsertBefore(ITreeViewItemModel child, ITreeViewItemModel sibling)
        {
            // With a sibling not in the list, IndexOf gives -1, so InsertBefore throws and
            // InsertAfter inserts at the front; neither sets the child's Parent.
            Children.Insert(Children.IndexOf(sibling), child);
        }

        public void InsertAfter(ITreeViewItemModel child, ITreeViewItemModel sibling)
        {
            Children.Insert(Children.IndexOf(sibling) + 1, child);
        }

        public ITreeViewItemModel ApplyFilter(Func<ITreeViewItemModel, bool> filter)
        {
            // ToList forces the lazy query so matching children are filtered recursively; the
            // results are discarded and Children is left unchanged.
            Children.Where(child => filter(child)).Select(child => child.ApplyFilter(filter)).ToList();

            return this;
        }
    }
}
