using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using Framework.Application.Data;

namespace Framework.Application.MsAccess
{
    /// <summary>
    /// To get an information schema for a MsAccess database.
    /// </summary>
    public sealed class MsAccessSchemaAdapter : DbSchemaAdapter
    {
        #region Constructors

        public MsAccessSchemaAdapter()
            : base(new MsAccessConnectionStringBuilder(), new MsAccessNameFormatter())
        { }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Get a schema table of columns.
        /// </summary>
        /// <param name="table">Owner table.</param>
        /// <returns>Columns data.</returns>
        private DataTable GetOleDbColumns(IDataEntity table)
        {
            // The third restriction is the table name. The connection is disposed once the schema
            // table is returned, but the table stays usable.
            using (OleDbConnection conn = GetDbConnection(table.GetDataSource()).Connection as OleDbConnection)
                return conn.GetOleDbSchemaTable(OleDbSchemaGuid.Columns, new object[] { null, null, table.Name });
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Get databases schema table.
        /// </summary>
        /// <param name="connection">Database connection definitions.</param>
        /// <returns>Databases listing.</returns>
        protected override DataTable GetDatabases(IConnection connection)
        {
            // A file database holds exactly one database, so a single row is returned: the
            // connection name, Id 0 and DateTime.MinValue.
            return new DataTable()
            {
                Columns =
                {
                    { "Name", typeof(string) },
                    { "Id", typeof(short) },
                    { "Date", typeof(DateTime) }
                },
                Rows =
                {
                    { connection.Name, 0, DateTime.MinValue }
                }
            };
        }

        protected override DataTable GetTables(IDataSource database)
        {
            DataTable table;
            using (OleDbConnection conn = GetDbConnection(database).Connection as OleDbConnection)
            {
                // Four null restrictions list every table type in the file.
                table = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[4]);
                // Keeps only TABLE and VIEW rows. ToList collects the matches first, so removing
                // rows does not change the sequence being enumerated.
                table.AsEnumerable()
                     .Where(r => r.Field<String>("TABLE_TYPE") != "TABLE" && r.Field<String>("TABLE_TYPE") != "VIEW")
                     .ToList().ForEach(r => table.Rows.Remove(r));
            }

            return table;
        }

        /// <summary>
        /// Get a table view of data table's columns.
        /// </summary>
        /// <param name="table">Data table.</param>
        /// <returns>MS Access data table columns.</returns>
        protected override DataTable GetColumns(IDataEntity table)
        {
            DataTable schemaTable = base.GetColumns(table);

            // The base schema has no nullability or default columns. They are filled from the OLE
            // DB column schema below; a column with no OLE DB match keeps DBNull in both.
            schemaTable.Columns.Add("IsNullable", typeof(bool));
            schemaTable.Columns.Add("DefaultValue", typeof(object));

            DataTable oleTable = GetOleDbColumns(table);
            foreach (DataRow oleColumn in oleTable.AsEnumerable())
            {
                // SingleOrDefault throws if two rows share a column name. With no match, the OLE
                // DB row is skipped.
                DataRow schemaColumn = schemaTable.AsEnumerable()
                                                  .SingleOrDefault(r => r.Field<String>(ColumnNameColumn) ==
                                                                        oleColumn.Field<String>("COLUMN_NAME"));
                if (schemaColumn != null)
                {
                    // Field<Boolean> throws if IS_NULLABLE is DBNull. A DBNull COLUMN_DEFAULT is
                    // stored as null.
                    schemaColumn.SetField("IsNullable", oleColumn.Field<Boolean>("IS_NULLABLE"));
                    schemaColumn.SetField("DefaultValue", oleColumn.Field<object>("COLUMN_DEFAULT"));
                }
            }

            return schemaTable;
        }

        /// <summary>
        /// Get a schema view of database's foreign keys.
        /// </summary>
        /// <param name="database">Database.</param>
        /// <returns>Schema view.</returns>
        protected override DataTable GetForeignKeys(IDataSource database)
        {
            // A single null restriction returns the foreign keys of every table in the file.
            using (OleDbConnection conn = GetDbConnection(database).Connection as OleDbConnection)
                return conn.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { null });
        }

        /// <summary>
        /// Get a schema view of table's foreign keys.
        /// </summary>
        /// <param name="table">Data table.</param>
        /// <returns>Schema view.</returns>
        protected override DataTable GetForeignKeys(IDataEntity table)
        {
            // The sixth restriction is FK_TABLE_NAME, so this returns only keys declared on this
            // table as the referencing side, not keys that point to it.
            using (OleDbConnection conn = GetDbConnection(table.GetDataSource()).Connection as OleDbConnection)
                return conn.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, new object[] { null, null, null, null, null, table.Name });
        }

        #endregion
    }
}
