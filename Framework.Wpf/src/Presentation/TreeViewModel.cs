/*
 * Holds a tree's top-level items and its current selection, and offers commands to select, add and
 * remove nodes. The view sends selection changes through SelectedItemChangedCommand, which sets
 * SelectedItem between two overridable hooks and then asks the add and remove commands to
 * re-evaluate. Adding and removing act on SelectedItem, not on the command parameter. In read-only
 * mode the add and remove commands are never created and stay null.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Commands;
using System.Linq.Expressions;

namespace Framework.Presentation
{
    public class TreeViewModel : ViewModel, ITreeViewModel
    {
        #region	Fields

        /// <summary>
        /// A copy of the constructor's sequence, so adding or removing entries here does not change
        /// the caller's collection.
        /// </summary>
        private readonly ObservableCollection<ITreeViewItemModel> _Items;
        private readonly bool _ReadOnly;
        private ITreeViewItemModel _SelectedItem;
        private readonly DelegateCommand<object> _SelectedItemChangedCommand;
        private readonly DelegateCommand<ITreeViewItemModel> _AddNewCommand;
        private readonly DelegateCommand<ITreeViewItemModel> _RemoveCommand;

        #endregion

        #region	Properties

        public IList<ITreeViewItemModel> Items
        {
            get { return _Items; }
        }

        public Boolean ReadOnly
        {
            get { return _ReadOnly; }
        }

        public ITreeViewItemModel SelectedItem
        {
            get { return _SelectedItem; }
            set
            {
                // Compares references, so a distinct but equal item still replaces the selection
                // and raises the notification.
                if (!ReferenceEquals(_SelectedItem, value))
                {
                    _SelectedItem = value;
                    RaisePropertyChanged( () => SelectedItem); 
                }
            }
        }

        public System.Windows.Input.ICommand SelectedItemChangedCommand
        {
            get { return _SelectedItemChangedCommand; }
        }

        public System.Windows.Input.ICommand AddNewCommand
        {
            get { return _AddNewCommand; }
        }

        public System.Windows.Input.ICommand RemoveCommand
        {
            get { return _RemoveCommand; }
        }

        #endregion

        #region	Constructors

        protected TreeViewModel(IEnumerable<ITreeViewItemModel> items, Boolean readOnly)
        {
            _Items = new ObservableCollection<ITreeViewItemModel>(items);
            _ReadOnly = readOnly;
            // When read-only, AddNewCommand and RemoveCommand return null, so callers must check
            // ReadOnly first.
            if (!_ReadOnly)
            {
                _AddNewCommand = new DelegateCommand<ITreeViewItemModel>(OnAddNew, CanAddNew);
                _RemoveCommand = new DelegateCommand<ITreeViewItemModel>(OnRemove, CanRemove);
            }
            _SelectedItemChangedCommand = new DelegateCommand<object>(OnSelectedItemChanged, EnabledSelectedItemChanged);
        }

        protected TreeViewModel(IEnumerable<ITreeViewItemModel> items)
            : this(items, false)
        {
        }

        protected TreeViewModel(ITreeViewItemModel root)
            : this(root, false)
        {
        }

        /// <summary>
        /// Wraps the single root in a one-element array, so Items starts with exactly that one
        /// entry.
        /// </summary>
        protected TreeViewModel(ITreeViewItemModel root, Boolean readOnly)
            : this(new[] { root }, readOnly)
        {
        }

        #endregion

        #region	Event Handlers
        
        private void OnSelectedItemChanged(object var)
        {
            RaiseSelectedItemChanging();
            // The as cast turns any parameter that is not an ITreeViewItemModel, including null,
            // into a cleared selection.
            SelectedItem = var as ITreeViewItemModel;
            RaiseSelectedItemChanged();
        }

        private Boolean EnabledSelectedItemChanged(object var)
        {
            return true;
        }

        protected virtual void RaiseSelectedItemChanging()
        {

        }

        protected virtual void RaiseSelectedItemChanged()
        {
            // This guard is needed because calling these on the null commands of a read-only tree
            // would throw.
            if (!ReadOnly)
            {
                AddNewCommand.RaiseCanExecuteChanged<ITreeViewItemModel>();
                RemoveCommand.RaiseCanExecuteChanged<ITreeViewItemModel>();
            }
        }

        protected virtual void OnAddNew(ITreeViewItemModel parent)
        {
            // The parent argument is ignored; CanAddNew has already required a selected item that
            // is not leaf-only.
            SelectedItem.AddNewChild();
        }

        protected virtual Boolean CanAddNew(ITreeViewItemModel model)
        {
            if (ReadOnly) return false;
            return SelectedItem != null && !SelectedItem.IsLeafOnly;
        }

        protected virtual void OnRemove(ITreeViewItemModel model)
        {
            // CanRemove rejects the root, so the selected item is expected to have a Parent here.
            SelectedItem.Parent.RemoveChild(SelectedItem);
        }

        protected virtual Boolean CanRemove(ITreeViewItemModel model)
        {
            if (ReadOnly) return false;
            if (SelectedItem == null) return false;
            if (SelectedItem.IsRoot) return false;
            // The selected item must also implement IListViewItemModel, or the cast throws
            // InvalidCastException; the final answer comes from that item's own DeleteCommand.
            return ((IListViewItemModel)SelectedItem).DeleteCommand.CanExecute<object>(SelectedItem); 
        }

        #endregion
    }
}
