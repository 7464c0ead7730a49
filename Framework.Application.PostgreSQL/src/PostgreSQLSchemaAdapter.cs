/*
 * Reads PostgreSQL schema metadata into DataTables: tables and foreign keys for a whole source,
 * and columns and foreign keys for one table. Each method opens its own connection for the data
 * source, runs a query from the resources with its names bound as parameters, and loads the reader
 * into a named DataTable. The command and connection are disposed before the table is handed back.
 * GetColumns then calls GetPrimaryKeys and marks the key columns in an added is_Key column,
 * matching rows on ColumnNameColumn.
 */
using Framework.Application.Data;
using Framework.Application.PostgreSQL.Properties;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Framework.Application.PostgreSQL
{
    public sealed class PostgreSQLSchemaAdapter : DbSchemaAdapter
    {
        /// <summary>
        /// Both the column and primary-key queries must return a column by this name, since
        /// GetColumns matches on it in both tables.
        /// </summary>
        public override string ColumnNameColumn => @"COLUMN_NAME";
        public PostgreSQLSchemaAdapter() : base(new PostgreSQLConnectionStringBuilder(), new PostgreSQLNameFormatter()) { }

        /// <summary>
        /// Opens its own connection, so GetColumns holds two connections while it runs.
        /// </summary>
        private DataTable GetPrimaryKeys(IDataEntity table)
        {
            using (DbConnectionAdapter connection = GetDbConnection(table.GetDataSource()))
            {
                DataTable dt = new DataTable("PrimaryKeys");
                using (DbCommand command = connection.Connection.CreateCommand())
                {
                    // The data source name, schema and table name are passed as parameters.
                    command.CommandText = string.Format(Resources.SQLTablePrimaryKeys, table.GetDataSource().Name, table.Schema, table.Name);
                    AddParameter(command, "@catalog", table.GetDataSource().Name);
                    AddParameter(command, "@schema", table.Schema);
                    AddParameter(command, "@table", table.Name);
                    // Load copies every row into the DataTable, so the table stays usable after
                    // the reader, command and connection are disposed.
                    using (DbDataReader dr = command.ExecuteReader())
                        dt.Load(dr);
                }
                return dt;
            }
        }
        protected override DataTable GetTables(IDataSource source)
        {
            using (DbConnectionAdapter connection = GetDbConnection(source))
            {
                DataTable dt = new DataTable("Tables");
                using (DbCommand command = connection.Connection.CreateCommand())
                {
                    // Here the catalog is source.Identifier, while the column, key and foreign-key
                    // queries bind the source's Name. A change to either property affects these
                    // queries differently.
                    command.CommandText = string.Format(Resources.SQLSourceTables, source.Identifier);
                    AddParameter(command, "@catalog", source.Identifier);
                    using (DbDataReader dr = command.ExecuteReader())
                        dt.Load(dr);
                }
                return dt;
            }
        }
        protected override DataTable GetColumns(IDataEntity table)
        {
            using (DbConnectionAdapter connection = GetDbConnection(table.GetDataSource()))
            {
                DataTable dt = new DataTable("Columns");
                using (DbCommand command = connection.Connection.CreateCommand())
                {
                    command.CommandText = string.Format(Resources.SQLTableColumns, table.GetDataSource().Name, table.Schema, table.Name);
                    AddParameter(command, "@catalog", table.GetDataSource().Name);
                    AddParameter(command, "@schema", table.Schema);
                    AddParameter(command, "@table", table.Name);
                    using (DbDataReader dr = command.ExecuteReader())
                        dt.Load(dr);
                }
                // Non-key columns keep DBNull here rather than false.
                dt.Columns.Add("is_Key", typeof(bool));
                // The column rows are fully loaded and their reader disposed before this runs, but
                // this method's own connection is still open during the call.
                var keys = GetPrimaryKeys(table);
                // If the table has no primary key, this loop does nothing and is_Key stays DBNull
                // in every row.
                foreach (DataRow row in keys.AsEnumerable())
                {
                    // Names are compared with case-sensitive ==, and SingleOrDefault throws if two
                    // columns share a name.
                    var nrow = dt.AsEnumerable().SingleOrDefault(r => r.Field<string>(ColumnNameColumn) == row.Field<string>(ColumnNameColumn));
                    // Key rows with no matching column are skipped.
                    if (nrow != null)
                    {
                        // For example, with columns id and name and a single key row for id, the
                        // id row gets true and the name row keeps DBNull. With a composite key on
                        // id and code, both rows get true.
                        nrow.SetField("is_Key", true);
                    }
                }
                return dt;
            }
        }
        protected override DataTable GetForeignKeys(IDataSource database)
        {
            using (DbConnectionAdapter connection = GetDbConnection(database))
            {
                DataTable dt = new DataTable("ForeignKeys");
                using (DbCommand command = connection.Connection.CreateCommand())
                {
                    // Only @catalog is bound, so the result covers foreign keys across the whole
                    // source rather than one schema or table.
                    command.CommandText = string.Format(Resources.SQLSourceForeignKeys, database.Name);
                    AddParameter(command, "@catalog", database.Name);
                    using (DbDataReader dr = command.ExecuteReader())
                        dt.Load(dr);
                }
                return dt;
            }
        }
        /// <summary>
        /// This overload narrows the source-wide lookup by also binding schema and table. Its
        /// result table has the same name, ForeignKeys, as the other overload's.
        /// </summary>
        protected override DataTable GetForeignKeys(IDataEntity table)
        {
            using (DbConnectionAdapter connection = GetDbConnection(table.GetDataSource()))
            {
                DataTable dt = new DataTable("ForeignKeys");
                using (DbCommand command = connection.Connection.CreateCommand())
                {
                    // The catalog comes from the table's data source Name, matching GetColumns and
                    // GetPrimaryKeys.
                    command.CommandText = string.Format(Resources.SQLTableForeignKeys, table.GetDataSource().Name, table.Schema, table.Name);
                    AddParameter(command, "@catalog", table.GetDataSource().Name);
                    AddParameter(command, "@schema", table.Schema);
                    AddParameter(command, "@table", table.Name);
                    using (DbDataReader dr = command.ExecuteReader())
                        dt.Load(dr);
                }
                return dt;
            }
        }
                
    }
}
