/*
 * Contract for a view over table data, pairing a data table view model with the view model of its
 * selected row.
 */
using Framework.Application.Data;
using Framework.Interactivity;
using Framework.Presentation;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;
using Inject.Runtime;
using Microsoft.Practices.Prism.Events;
using System.Data;
using System.Linq.Expressions;

namespace Inject.Modules.Compiler.Presentation
{
    public interface ITableDataViewModel : IViewModel
    {
        DataTableViewModel DataTable { get; }
        /// <summary>
        /// Only a getter is declared, so code holding this interface can read the selected row but
        /// cannot set it.
        /// </summary>
        DataRowViewModel SelectedRow { get; }
    }

}
