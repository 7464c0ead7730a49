/*
 * Connects a DataGrid's LoadingRow event to the behavior's command: each time a row is loaded, the
 * row event args become the command parameter and the command is executed.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Controls;

namespace Framework.Interactivity.Behaviors
{
    public class DatagridLoadingRowCommandBehavior : CommandBehaviorBase<DataGrid>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataGrid">The dataGrid which the behavior will be attached.</param>
        public DatagridLoadingRowCommandBehavior(DataGrid dataGrid) : base(dataGrid)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            dataGrid.LoadingRow += new EventHandler<DataGridRowEventArgs>(OnLoadingRow);
        }


        private void OnLoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Any parameter set earlier is replaced here, so the command receives the args that
            // carry the row being loaded.
            CommandParameter = e;
            ExecuteCommand();
        }
    }
}
