/*
 * Executes commands by filling a new DataTable through a data adapter from the same provider
 * factory that made the connection, with the command as its select command, so the whole result is
 * read before returning.
 */
using System.Data;
using System.Data.Common;

namespace Framework.Integration.Data
{
    public class DataTableAdapter : DataAccessAdapter<DataTable>
    {
        #region Constructor(s)
        public DataTableAdapter(string providerName, string connectionString)
            : base(providerName, connectionString)
        { }
        #endregion

        #region Overridden
        protected override DataTable ExecuteCommand(DbCommand command)
        {
            DbDataAdapter adapter = Factory.Provider.CreateDataAdapter();
            adapter.SelectCommand = command;
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        #endregion
    }
}
