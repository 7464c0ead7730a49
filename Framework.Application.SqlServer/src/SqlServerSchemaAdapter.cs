/*
 * Reads SQL Server schema data for tables, columns and foreign keys into DataTables for the base
 * schema adapter. Table lists come from the provider's "Tables" schema collection, with any
 * sysdiagrams row removed. Column lists take the base result and add a DefaultValue column, filled
 * from a separate defaults query. The defaults and foreign key queries use SQL text held in
 * resources. Each query is formatted with the names, also receives them as parameters, and runs on
 * its own connection from GetDbConnection, disposed before the method returns.
 */
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using Framework.Application.Data;
using Framework.Application.Sqlserver.Properties;

namespace Framework.Application.SqlServer
{
    public sealed class SqlServerSchemaAdapter : DbSchemaAdapter
    {
        public SqlServerSchemaAdapter()
            : base(new SqlServerConnectionStringBuilder(), new SqlServerNameFormatter())
        {
        }

        /// <summary>
        /// Reads column defaults with the SQLTableDefaultValues resource, with the database, schema
        /// and table as parameters. The connection is released when the method returns.
        /// </summary>
        private DataTable GetDefaultValues(IDataEntity table)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                DataTable tableDefaults = new DataTable("DefaultValues");

                using (DbCommand cmd = adapter.Connection.CreateCommand())
                {
                    cmd.CommandText = string.Format(Resources.SQLTableDefaultValues,
                        table.GetDataSource().Name, table.Schema, table.Name);
                    // Names go both into the formatted text and into parameters, so the resource
                    // query may use either form.
                    AddParameter(cmd, "@catalog", table.GetDataSource().Name);
                    AddParameter(cmd, "@schema", table.Schema);
                    AddParameter(cmd, "@table", table.Name);

                    using (DbDataReader reader = cmd.ExecuteReader())
                    {
                        // Load takes its columns from the reader, so the table's shape follows
                        // whatever the resource query selects.
                        tableDefaults.Load(reader);
                    }

                    return tableDefaults;
                }
            }
        }

        protected override DataTable GetTables(IDataSource source)
        {
            // Restrictions follow the order catalog, schema, table name and table type. Only the
            // catalog is fixed to the data source name, so tables from every schema are listed.
            var tableSchema = GetSchema(source, "Tables", new string[4] { source.Name, null, null, null });
            // SingleOrDefault throws if more than one row is named sysdiagrams, for example the
            // same name in two schemas.
            var tableSysDiagrams = tableSchema.AsEnumerable().SingleOrDefault(r => r.Field<string>("TABLE_NAME") == "sysdiagrams");
                       
            if (tableSysDiagrams != null)
            {
                tableSchema.Rows.Remove(tableSysDiagrams);
            }

            return tableSchema;
        }


        protected override DataTable GetColumns(IDataEntity table)
        {
            // The base result must carry a ColumnName column, since the merge below matches on it.
            DataTable tableSchema = base.GetColumns(table);

            // The column is added before merging so SetField has a target. Columns with no
            // matching defaults row keep DBNull.
            tableSchema.Columns.Add("DefaultValue", typeof(object));

            var defaultsTable = GetDefaultValues(table);

            foreach(var defaultsRow in defaultsTable.AsEnumerable()) 
            {
                // Matching compares names case-sensitively and ignores schema. A defaults row that
                // matches no column is skipped, and two schema rows with the same ColumnName make
                // SingleOrDefault throw.
                var columnRow = tableSchema.AsEnumerable()
                    .SingleOrDefault(r => r.Field<string>("ColumnName") == defaultsRow.Field<string>("COLUMN_NAME"));
                
                if (columnRow != null) 
                {
                    // The value is copied as the defaults query returned it, with no conversion to
                    // the column's data type.
                    columnRow.SetField("DefaultValue", defaultsRow.Field<object>("COLUMN_DEFAULT"));                
                }
            }

            return tableSchema;
        }

        protected override DataTable GetForeignKeys(IDataSource database)
        {
            // The connection lives only for this call and is disposed after the reader has been
            // fully loaded.
            using (DbConnectionAdapter adapter = GetDbConnection(database))
            {
                DataTable tableForeignKeys = new DataTable("ForeignKeys");

                using (DbCommand command = adapter.Connection.CreateCommand())
                {
                    // Fetches every foreign key in the database, whose name is a parameter.
                    command.CommandText = string.Format(Resources.SQLSourceForeignKeys,
                        database.Name);
                    AddParameter(command, "@catalog", database.Name);

                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        tableForeignKeys.Load(reader);
                    }
                }

                return tableForeignKeys;
            }
        }

        /// <summary>
        /// Per-table counterpart of the database-wide overload, narrowed by schema and table name.
        /// </summary>
        protected override DataTable GetForeignKeys(IDataEntity table)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                DataTable tableForeignKeys = new DataTable("ForeignKeys");

                using (DbCommand command = adapter.Connection.CreateCommand())
                {
                    // Takes the same parameters as the defaults query: database, schema and table.
                    command.CommandText = string.Format(Resources.SQLTableForeignKeys,
                        table.GetDataSource().Name, table.Schema, table.Name);
                    AddParameter(command, "@catalog", table.GetDataSource().Name);
                    AddParameter(command, "@schema", table.Schema);
                    AddParameter(command, "@table", table.Name);

                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // The table is filled before the command and connection are disposed, so
                        // the returned data does not depend on them.
                        tableForeignKeys.Load(reader);
                    }
                }

                return tableForeignKeys;
            }
        }
    }
}
