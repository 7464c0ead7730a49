/*
 * View model over a DataTable with a settable selected row.
 */
using System.Data;

namespace Framework.Presentation
{
    public interface IDataTableViewModel : IViewModel
    {
        DataTable Table { get; }
        DataRowView SelectedRow { get; set; }
    }
}
