/*
 * Connects a DataGrid's BeginningEdit event to the behavior's command: whenever a cell edit is
 * about to start, the event args are set as the command parameter and the command is executed.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Controls;

namespace Framework.Interactivity.Behaviors
{
    public class DatagridBeginningEditCommandBehavior : CommandBehaviorBase<DataGrid>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataGrid">The dataGrid which the behavior will be attached.</param>
        public DatagridBeginningEditCommandBehavior(DataGrid dataGrid) : base(dataGrid)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            dataGrid.BeginningEdit += new EventHandler<DataGridBeginningEditEventArgs>(OnBeginningEdit);
        }


        private void OnBeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Because the args object itself is passed, a command that sets its Cancel flag before
            // returning cancels the edit; any earlier parameter is overwritten.
            CommandParameter = e;
            ExecuteCommand();
        }
    }
}
