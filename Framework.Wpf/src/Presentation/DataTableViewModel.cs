/*
 * Exposes a DataTable to WPF bindings as a navigable current row. All navigation runs through the
 * default collection view over the table's DefaultView, and that view's current item is the
 * selected row. Each Move command shifts the current item, announces CurrentPosition and
 * re-queries every command's CanExecute, so buttons enable and disable with the position. A change
 * of current item made elsewhere, such as by a synchronized grid, only announces SelectedRow.
 * SelectionChangedCommand scrolls a ListBox or DataGrid to its selected item.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

using Microsoft.Practices.Prism.Commands;

namespace Framework.Presentation
{
    public class DataTableViewModel : ViewModel, IDataTableViewModel
    {
        private readonly DataTable _Table;
        /// <summary>
        /// Shared default view from CollectionViewSource, so controls bound to the same DefaultView
        /// with a synchronized current item follow the same position.
        /// </summary>
        private readonly ICollectionView _DataView;
        private readonly DelegateCommand<object> _SelectionChangedCommand;
        private readonly DelegateCommand<DataRowView> _MoveToCommand;
        private readonly DelegateCommand<object> _MoveToPositionCommand;
        private readonly DelegateCommand<object> _MoveToFirstCommand;
        private readonly DelegateCommand<object> _MoveToLastCommand;
        private readonly DelegateCommand<object> _MoveToPreviousCommand;
        private readonly DelegateCommand<object> _MoveToNextCommand;

        public DataTable Table
        {
            get { return _Table; }
        }

        protected ICollectionView DataView
        {
            get { return _DataView; }
        }

        public DataRowView SelectedRow
        {
            // Null when there is no current item, as on an empty table or before the first row.
            get { return DataView.CurrentItem as DataRowView; }
            set
            {
                // Assigning the row that is already current, or one the view doesn't contain, is
                // ignored.
                if (CanMoveTo(value))
                {
                    OnMoveTo(value);
                }
            }
        }

        public int CurrentPosition
        {
            // One-based for display: view position 0 shows as 1, and the before-first position -1
            // shows as 0.
            get { return DataView.CurrentPosition + 1; }
        }

        public int LastPosition
        {
            // Counts every row of the table, not just the rows the view shows; with 5 rows, index
            // 2 reads as 3 of 5.
            get { return Table.Rows.Count; }
        }

        public DataTableViewModel(DataTable table)
        {
            _Table = table;
            _DataView = CollectionViewSource.GetDefaultView(_Table.DefaultView);
            // Keeps a binding on SelectedRow in step when the current item changes outside the
            // commands.
            _DataView.CurrentChanged += (param0, param1) => RaisePropertyChanged(() => SelectedRow);

            _SelectionChangedCommand = new DelegateCommand<object>(OnSelectionChanged, EnabledSelectionChanged);
            _MoveToCommand = new DelegateCommand<DataRowView>(OnMoveTo, CanMoveTo);
            _MoveToPositionCommand = new DelegateCommand<object>(OnMoveToPosition, CanMoveToPosition);
            _MoveToFirstCommand = new DelegateCommand<object>(OnMoveToFirst, CanMoveBackward);
            _MoveToLastCommand = new DelegateCommand<object>(OnMoveToLast, CanMoveForward);
            _MoveToPreviousCommand = new DelegateCommand<object>(OnMoveToPrevious, CanMoveBackward);
            _MoveToNextCommand = new DelegateCommand<object>(OnMoveToNext, CanMoveForward);
        }

        /// <summary>
        /// Only the view's table is kept; navigation runs over that table's DefaultView, not this
        /// view's own sort or filter.
        /// </summary>
        public DataTableViewModel(DataView view)
            : this(view.Table)
        {
        }

        public System.Windows.Input.ICommand SelectionChangedCommand
        {
            get { return _SelectionChangedCommand; }
        }

        public System.Windows.Input.ICommand MoveToCommand
        {
            get { return _MoveToCommand; }
        }

        public System.Windows.Input.ICommand MoveToPositionCommand
        {
            get { return _MoveToPositionCommand; }
        }

        public System.Windows.Input.ICommand MoveToFirstCommand
        {
            get { return _MoveToFirstCommand; }
        }

        public System.Windows.Input.ICommand MoveToLastCommand
        {
            get { return _MoveToLastCommand; }
        }

        public System.Windows.Input.ICommand MoveToPreviousCommand
        {
            get { return _MoveToPreviousCommand; }
        }

        public System.Windows.Input.ICommand MoveToNextCommand
        {
            get { return _MoveToNextCommand; }
        }

        private void OnSelectionChanged(object @var)
        {
            // Any other parameter, or a selector with nothing selected, does nothing.
            Selector selectorToScroll = @var as Selector;

            if (selectorToScroll != null && selectorToScroll.SelectedItem != null)
            {
                if (selectorToScroll is ListBox)
                {
                    ((ListBox) selectorToScroll).ScrollIntoView(selectorToScroll.SelectedItem);
                    return;
                }
                if (selectorToScroll is DataGrid)
                {
                    DataGrid dataGridToScroll = selectorToScroll as DataGrid;

                    // Forces a layout pass first so the grid's rows are measured before scrolling
                    // to the item.
                    dataGridToScroll.UpdateLayout();
                    dataGridToScroll.ScrollIntoView(selectorToScroll.SelectedItem);
                }
            }
        }

        private bool EnabledSelectionChanged(object @var)
        {
            return true;
        }

        private void OnMoveTo(DataRowView item)
        {
            DataView.MoveCurrentTo(item);
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandsCanExecuteStatus();
        }

        private void OnMoveToPosition(object @var)
        {
            // The parameter must be a boxed int and is zero-based, unlike CurrentPosition; a value
            // of another type throws on unboxing.
            int position = (int)@var;
            DataView.MoveCurrentToPosition(position);
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandsCanExecuteStatus();
        }

        private void OnMoveToFirst(object @var)
        {
            DataView.MoveCurrentToFirst();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandsCanExecuteStatus();
        }

        private void OnMoveToLast(object @var)
        {
            DataView.MoveCurrentToLast();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandsCanExecuteStatus();
        }

        private void OnMoveToPrevious(object @var)
        {
            DataView.MoveCurrentToPrevious();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandsCanExecuteStatus();
        }

        private void OnMoveToNext(object @var)
        {
            DataView.MoveCurrentToNext();
            RaisePropertyChanged(() => CurrentPosition);
            UpdateCommandsCanExecuteStatus();
        }

        private bool CanMoveTo(DataRowView item)
        {
            // A null or foreign row, or the row already current, disables the command.
            return !object.ReferenceEquals(DataView.CurrentItem as DataRowView, item) && DataView.Contains(item);
        }

        private bool CanMoveToPosition(object @var)
        {
            // WPF asks before the parameter is bound, with null, which gives no valid position.
            int position = @var as int? ?? -1;

            return position >= 0 && position < Table.Rows.Count;
        }

        /// <summary>
        /// Example with 5 rows: at index 0, First and Previous are disabled; at index 4, Next and
        /// Last are disabled because 4 &lt; 5 - 1 fails.
        /// </summary>
        private bool CanMoveBackward(object @var)
        {
            return DataView.CurrentPosition > 0;
        }

        private bool CanMoveForward(object @var)
        {
            return DataView.CurrentPosition < Table.Rows.Count - 1;
        }

        /// <summary>
        /// Called after every command-driven move; an override that refreshes further commands
        /// should call base so these seven stay current.
        /// </summary>
        protected virtual void UpdateCommandsCanExecuteStatus()
        {
            _SelectionChangedCommand.RaiseCanExecuteChanged();
            _MoveToCommand.RaiseCanExecuteChanged();
            _MoveToPositionCommand.RaiseCanExecuteChanged();
            _MoveToFirstCommand.RaiseCanExecuteChanged();
            _MoveToLastCommand.RaiseCanExecuteChanged();
            _MoveToPreviousCommand.RaiseCanExecuteChanged();
            _MoveToNextCommand.RaiseCanExecuteChanged();
        }
    }
}
