using System.Data;
using Framework.Application.Data;
using Framework.Presentation;
using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// The first rows of one data entity, read through its provider's view adapter when the view
    /// model is made, shown read-only.
    /// </summary>
    public class TableDataViewModel : ViewModel, ITableDataViewModel
    {
        /// <summary>
        /// How many rows are read from the start of the entity (the adapters count rows from 1).
        /// </summary>
        public const int Limit = 100;

        private readonly DataEntity _Entity;
        private readonly DataView _Rows;
        private DataTableViewModel _DataTable;

        public string Title
        {
            get { return _Entity.Name; }
        }

        public DataView Rows
        {
            get { return _Rows; }
        }

        /// <summary>
        /// Made over the rows read when the view first binds it.
        /// </summary>
        public DataTableViewModel DataTable
        {
            get { return _DataTable ?? (_DataTable = new DataTableViewModel(_Rows)); }
        }

        public DataRowViewModel SelectedRow
        {
            get { return DataTable.SelectedRow != null ? new DataRowViewModel(DataTable.SelectedRow) : null; }
        }

        public TableDataViewModel(DataEntity entity)
        {
            _Entity = entity;
            _Rows = DataViewAdapterFactory.Create(entity).Select(1, Limit);
        }
    }
}
