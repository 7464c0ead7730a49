/*
 * Wraps item view models in an observable collection and its default WPF collection view, and
 * exposes commands to add, remove, filter, sort and move through them. Selection is the view's
 * current item: SelectedItem reads it and setting it moves the view, so selection, positions and
 * move limits follow the filtered and sorted view rather than the raw list. Add and remove
 * commands exist only for a writable list, new items come from a factory given this list, and
 * after each change or move UpdateCommandExecutionStatus has the commands re-query whether they
 * can run.
 */
using Framework.Events;
using Framework.Integration;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace Framework.Presentation
{
    public class ListViewModel<TEntity> : ViewModel, IListViewModel<TEntity> where TEntity : class, new()
    {
        /// <summary>
        /// Builds an item for AddNew when none is passed; while it is null, CanAddNew is false.
        /// </summary>
        private readonly Func<ListViewModel<TEntity>, IListViewItemModel<TEntity>> _FactoryDelegate;

        private readonly ObservableCollection<IListViewItemModel<TEntity>> _Items;

        /// <summary>
        /// CollectionViewSource returns the same default view for the same collection, so controls
        /// bound directly to Items share this current item, filter and sort.
        /// </summary>
        private readonly ICollectionView _DataView;

        /// <summary>
        /// Fixed at construction; when true the add and remove command fields stay null, and
        /// AddNewCommand and RemoveCommand return null.
        /// </summary>
        private readonly bool _ReadOnly;

        private readonly DelegateCommand<IListViewItemModel<TEntity>> _AddNewCommand;

        private readonly DelegateCommand<IListViewItemModel<TEntity>> _RemoveCommand;

        private readonly DelegateCommand<object> _SearchCommand;

        private readonly DelegateCommand<SortDescriptionCollection> _SortByCommand;

        private readonly DelegateCommand<object> _SelectionChangedCommand;

        private readonly DelegateCommand<IListViewItemModel<TEntity>> _MoveToCommand;

        private readonly DelegateCommand<object> _MoveToPositionCommand;

        private readonly DelegateCommand<object> _MoveToFirstCommand;

        private readonly DelegateCommand<object> _MoveToLastCommand;

        private readonly DelegateCommand<object> _MoveToPreviousCommand;

        private readonly DelegateCommand<object> _MoveToNextCommand;

        public ListViewModel(bool readOnly, Func<ListViewModel<TEntity>, IListViewItemModel<TEntity>> factoryDelegate, IEnumerable<IListViewItemModel<TEntity>> collection)
        {
            // The items are copied into a new observable collection, so later changes to the
            // passed sequence are not seen; null starts an empty list.
            if (collection != null)
                _Items = new ObservableCollection<IListViewItemModel<TEntity>>(collection);
            else
                _Items = new ObservableCollection<IListViewItemModel<TEntity>>();
            _FactoryDelegate = factoryDelegate;
            _DataView = CollectionViewSource.GetDefaultView(_Items);
            _ReadOnly = readOnly;
            if (!_ReadOnly)
            {
                _AddNewCommand = new DelegateCommand<IListViewItemModel<TEntity>>(OnAddNew, CanAddNew);
                _RemoveCommand = new DelegateCommand<IListViewItemModel<TEntity>>(OnRemove, CanRemove);
            }
            _SearchCommand = new DelegateCommand<object>(OnSearch, CanSearch);
            _SortByCommand = new DelegateCommand<SortDescriptionCollection>(OnSortBy, CanSortBy);
            _SelectionChangedCommand = new DelegateCommand<object>(OnSelectionChanged, EnabledSelectionChanged);
            _MoveToCommand = new DelegateCommand<IListViewItemModel<TEntity>>(OnMoveTo, CanMoveTo);
            _MoveToPositionCommand = new DelegateCommand<object>(OnMoveToPosition, CanMoveToPosition);
            // First and Previous share CanMoveBackward, and Last and Next share CanMoveForward, so
            // each pair is enabled together.
            _MoveToFirstCommand = new DelegateCommand<object>(OnMoveToFirst, CanMoveBackward);
            _MoveToLastCommand = new DelegateCommand<object>(OnMoveToLast, CanMoveForward);
            _MoveToPreviousCommand = new DelegateCommand<object>(OnMoveToPrevious, CanMoveBackward);
            _MoveToNextCommand = new DelegateCommand<object>(OnMoveToNext, CanMoveForward);
            // SelectedItem is derived from the view's current item, so its change is raised, and
            // the commands that act on it are asked again, whenever the view moves.
            _DataView.CurrentChanged += (_, __) => { RaisePropertyChanged(() => SelectedItem); UpdateCommandExecutionStatus(); };
        }

        public ListViewModel(bool readOnly, Func<ListViewModel<TEntity>, IListViewItemModel<TEntity>> factoryDelegate)
            : this(readOnly, factoryDelegate, null)
        {
        }

        /// <summary>
        /// Without a factory, AddNew stays disabled even when the list is writable.
        /// </summary>
        public ListViewModel(bool readOnly)
            : this(readOnly, null)
        {
        }

        public ListViewModel()
            : this(false)
        {
        }

        protected Func<ListViewModel<TEntity>, IListViewItemModel<TEntity>> FactoryDelegate
        {
            get { return _FactoryDelegate; }
        }

        public IList<IListViewItemModel<TEntity>> Items
        {
            get { return _Items; }
        }

        #region Selection Behavior

        public IListViewItemModel<TEntity> SelectedItem
        {
            // Null when the view has no current item: when it is empty, or positioned before the
            // first or after the last item.
            get { return _DataView.CurrentItem as IListViewItemModel<TEntity>; }
            set
            {
                // Setting the item already current, or one not in the view, including one hidden
                // by the filter, changes nothing.
                if (CanMoveTo(value))
                {
                    OnMoveTo(value);
                }
            }
        }

        protected ICollectionView DataView
        {
            get { return _DataView; }
        }

        /// <summary>
        /// Read only by OnSearch and SearchItem; setting it does not refilter until SearchCommand
        /// runs.
        /// </summary>
        protected ISpecification<TEntity> SearchSpecification
        {
            get;
            set;
        }

        #endregion Selection Behavior

        public bool ReadOnly
        {
            get { return _ReadOnly; }
        }

        #region Add Behavior

        public ICommand AddNewCommand
        {
            get { return _AddNewCommand; }
        }

        protected virtual void OnAddNew(IListViewItemModel<TEntity> viewModel)
        {
            // A passed item is used as is, and the factory is asked only when none is given.
            // Selecting it afterwards moves the view's current item to it, unless an active filter
            // hides it.
            if (viewModel == null && FactoryDelegate != null)
                viewModel = FactoryDelegate(this);
            if (viewModel != null)
            {
                Items.Add(viewModel);
                SelectedItem = viewModel;
                UpdateCommandExecutionStatus();
            }
        }

        protected virtual bool CanAddNew(IListViewItemModel model)
        {
            // The command parameter plays no part; only read-only mode and the factory decide.
            if (ReadOnly || this.FactoryDelegate == null)
                return false;

            return true;
        }

        #endregion Add Behavior

        #region Remove Behavior

        public ICommand RemoveCommand
        {
            get { return _RemoveCommand; }
        }

        protected virtual void OnRemove(IListViewItemModel<TEntity> model)
        {
            // Acts on SelectedItem, not the parameter: the item's own DeleteCommand runs first,
            // then the item leaves the list.
            SelectedItem.DeleteCommand.Execute(null);
            Items.Remove(SelectedItem);
            UpdateCommandExecutionStatus();
        }

        protected virtual bool CanRemove(IListViewItemModel model)
        {
            if (ReadOnly)
                return false;
            if (Items.Count == 0)
                return false;
            if (SelectedItem == null)
                return false;

            // The selected item's DeleteCommand can veto removal; the checks above keep it from
            // being reached with no selection.
            return SelectedItem.DeleteCommand.CanExecute(SelectedItem);
        }

        #endregion Remove Behavior

        #region Search Behavior

        public ICommand SearchCommand
        {
            get { return _SearchCommand; }
        }

        protected virtual void OnSearch(object filter)
        {
            // The parameter is ignored; a null SearchSpecification clears the filter so every item
            // shows again.
            Predicate<object> predicate = null;
            if (SearchSpecification != null)
                predicate = SearchItem;
            DataView.Filter = predicate;
        }

        protected virtual bool CanSearch(object filter)
        {
            // Counts the raw list, not the filtered view, so searching stays possible after a
            // filter hides every item.
            if (Items.Count == 0)
                return false;
            return true;
        }

        #endregion Search Behavior

        #region Sort Behavior

        public ICommand SortByCommand
        {
            get { return _SortByCommand; }
        }

        protected virtual void OnSortBy(SortDescriptionCollection collection)
        {
            // DeferRefresh makes the clear and re-add cost one refresh when disposed, and the
            // existing sort keys are replaced rather than added to; a null collection leaves the
            // current sort in place.
            using (DataView.DeferRefresh())
            {
                if (collection != null)
                {
                    DataView.SortDescriptions.Clear();
                    foreach (var item in collection)
                        DataView.SortDescriptions.Add(item);
                }
            }
        }

        protected virtual bool CanSortBy(SortDescriptionCollection collection)
        {
            if (Items.Count == 0)
                return false;
            return true;
        }

        #endregion Sort Behavior

        protected virtual bool SearchItem(object view)
        {
            // Items that are not IListViewItemModel<TEntity> are hidden, and so is every item if
            // SearchSpecification becomes null while this filter is still installed.
            if (SearchSpecification != null)
            {
                var model = view as IListViewItemModel<TEntity>;
                if (model != null)
                {
                    return model.Satisfy(SearchSpecification);
                }
            }
            return false;
        }

        #region Idle Behavior

        public ICommand SelectionChangedCommand
        {
            get { return _SelectionChangedCommand; }
        }

        public ICommand MoveToCommand
        {
            get { return _MoveToCommand; }
        }

        public ICommand MoveToPositionCommand
        {
            get { return _MoveToPositionCommand; }
        }

        public ICommand MoveToFirstCommand
        {
            get { return _MoveToFirstCommand; }
        }

        public ICommand MoveToLastCommand
        {
            get { return _MoveToLastCommand; }
        }

        public ICommand MoveToPreviousCommand
        {
            get { return _MoveToPreviousCommand; }
        }

        public ICommand MoveToNextCommand
        {
            get { return _MoveToNextCommand; }
        }

        private void OnSelectionChanged(object var)
        {
            // The parameter is expected to be the selector control itself; only ListBox and
            // DataGrid are scrolled, and non-selectors or an empty selection do nothing.
            if (var is Selector selector && selector.SelectedItem != null)
            {
                if (selector is ListBox listBox)
                {
                    listBox.ScrollIntoView(selector.SelectedItem);
                }
                else
                if (selector is DataGrid grid)
                {
                    grid.UpdateLayout();
                    grid.ScrollIntoView(selector.SelectedItem);
                }
            }
        }

        private bool EnabledSelectionChanged(object var)
        {
            return true;
        }

        private void OnMoveTo(IListViewItemModel<TEntity> item)
        {
            // SelectedItem is raised by the CurrentChanged handler; this raises CurrentPosition,
            // which that handler does not.
            DataView.MoveCurrentTo(item);
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandExecutionStatus();
        }

        private void OnMoveToPosition(object var)
        {
            // The parameter must be a boxed int; CanMoveToPosition checks that and the range, but
            // a direct Execute with anything else fails at this cast.
            int position = (int)var;
            DataView.MoveCurrentToPosition(position);
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandExecutionStatus();
        }

        private void OnMoveToFirst(object var)
        {
            DataView.MoveCurrentToFirst();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandExecutionStatus();
        }

        private void OnMoveToLast(object var)
        {
            DataView.MoveCurrentToLast();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandExecutionStatus();
        }

        private void OnMoveToPrevious(object var)
        {
            DataView.MoveCurrentToPrevious();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandExecutionStatus();
        }

        private void OnMoveToNext(object var)
        {
            DataView.MoveCurrentToNext();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandExecutionStatus();
        }

        private bool CanMoveTo(IListViewItemModel<TEntity> item)
        {
            return
                !ReferenceEquals(DataView.CurrentItem as IListViewItemModel<TEntity>, item) &&
                DataView.Contains(item);
        }

        private bool CanMoveToPosition(object var)
        {
            // WPF asks before the parameter is bound, with null, which gives no valid position.
            int position = var as int? ?? -1;
            // Zero-based over visible items: with 5 shown, 0 to 4 are valid, while CurrentPosition
            // reports 1 to 5.
            return position >= 0 && position < DataView.Cast<IListViewItemModel<TEntity>>().Count();
        }

        private bool CanMoveBackward(object var)
        {
            // The view reports -1 before the first item and when empty, so both disable backward
            // moves.
            return DataView.CurrentPosition > 0;
        }

        private bool CanMoveForward(object var)
        {
            // With 5 visible items, forward is enabled for positions -1 to 3 and disabled at 4,
            // the last, and at 5, after the last.
            return DataView.CurrentPosition < DataView.Cast<IListViewItemModel<TEntity>>().Count() - 1;
        }

        #endregion Idle Behavior

        /// <summary>
        /// Equals the one-based position of the last visible item, on the same scale as
        /// CurrentPosition.
        /// </summary>
        public int LastPosition
        {
            // Gives the number of visible items.
            get { return DataView.Cast<IListViewItemModel<TEntity>>().Count(); }
        }

        public int CurrentPosition
        {
            // One-based: 0 when nothing is current, 1 for the first visible item.
            get { return DataView.CurrentPosition + 1; }
        }

        /// <summary>
        /// AddNew is left out here; UpdateAddNewExecutionStatus refreshes it separately.
        /// </summary>
        protected virtual void UpdateCommandExecutionStatus()
        {
            // The remove command is null in read-only mode.
            if (!ReadOnly)
            {
                _RemoveCommand.RaiseCanExecuteChanged();
            }

            _SearchCommand.RaiseCanExecuteChanged();
            _SortByCommand.RaiseCanExecuteChanged();
            _SelectionChangedCommand.RaiseCanExecuteChanged();
            _MoveToCommand.RaiseCanExecuteChanged();
            _MoveToPositionCommand.RaiseCanExecuteChanged();
            _MoveToFirstCommand.RaiseCanExecuteChanged();
            _MoveToLastCommand.RaiseCanExecuteChanged();
            _MoveToPreviousCommand.RaiseCanExecuteChanged();
            _MoveToNextCommand.RaiseCanExecuteChanged();
        }

        protected virtual void UpdateAddNewExecutionStatus()
        {
            if (!ReadOnly)
                _AddNewCommand.RaiseCanExecuteChanged();
        }
    }
}
