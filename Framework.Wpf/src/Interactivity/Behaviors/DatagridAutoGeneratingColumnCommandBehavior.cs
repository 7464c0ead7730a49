/*
 * Connects a DataGrid's AutoGeneratingColumn event to the command held by the Prism behavior base:
 * each time a column is generated, the event args become the command parameter and the command is
 * executed.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Controls;

namespace Framework.Interactivity.Behaviors
{
    public class DatagridAutoGeneratingColumnCommandBehavior : CommandBehaviorBase<DataGrid>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataGrid">The dataGrid on which the behavior will be attached.</param>
        public DatagridAutoGeneratingColumnCommandBehavior(DataGrid dataGrid) : base(dataGrid)
        {
            if (dataGrid == null)
            {
                throw new ArgumentNullException("dataGrid");
            }
            dataGrid.AutoGeneratingColumn += new EventHandler<DataGridAutoGeneratingColumnEventArgs>(OnAutoGeneratingColumn);
        }


        private void OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            // This overwrites any parameter assigned earlier, so the command run from here
            // receives the event args.
            CommandParameter = e;
            ExecuteCommand();
        }
    }
}
