/*
 * Reads schema metadata from a SQL Server Compact database into DataTables for the base schema
 * adapter. Each query opens its own connection through GetDbConnection on the entity's data source
 * and disposes it on return. GetColumns builds the column list from a schema-only reader, then
 * marks key columns from GetPrimaryKeys and attaches defaults from GetDefaultValues, matching rows
 * by column name. SQL text for keys, defaults and foreign keys comes from the resources, and
 * table-scoped queries get the table name both formatted into the text and as an @table parameter.
 */
namespace Framework.Application.SqlServerCe
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using Framework.Application.Data;
    using Framework.Application.SqlServerCe.Properties;

    public sealed class SqlServerCeSchemaAdapter : DbSchemaAdapter
    {
        /// <summary>
        /// Uses the name formatter rather than a query builder, since this adapter only reads
        /// metadata.
        /// </summary>
        public SqlServerCeSchemaAdapter()
            : base(new SqlServerCeConnectionStringBuilder(), new SqlServerCeNameFormatter())
        {
        }
 
        /// <summary>
        /// Reads the primary key columns of one table, whose name is passed as a parameter.
        /// </summary>
        private DataTable GetPrimaryKeys(IDataEntity table)
        {
            // The reader is fully loaded into the table before the using block disposes the
            // connection, so the returned table stays usable.
            using (var cnn = this.GetDbConnection(table.GetDataSource()))
            {
                var tPks = new DataTable("PrimaryKeys");

                using (var command = cnn.Connection.CreateCommand())
                {
                    // The table name goes in through string.Format and also as the @table
                    // parameter; the resource text decides which of the two it uses.
                    command.CommandText = string.Format(Resources.SQLTablePrimaryKeys, table.Name);
                    AddParameter(command, "@table", table.Name);
                    using (var reader = command.ExecuteReader()) { tPks.Load(reader); }
                }

                return tPks;
            }
        }
 
        /// <summary>
        /// Loads the default-value rows of one table, which GetColumns reads through their
        /// COLUMN_NAME and COLUMN_DEFAULT fields.
        /// </summary>
        private DataTable GetDefaultValues(IDataEntity table)
        {
            using (var cnn = this.GetDbConnection(table.GetDataSource()))
            {
                var tDefs = new DataTable("DefaultValues");

                using (var command = cnn.Connection.CreateCommand())
                {
                    command.CommandText = string.Format(Resources.SQLTableDefaultValues, table.Name);
                    AddParameter(command, "@table", table.Name);
                    using (var reader = command.ExecuteReader()) { tDefs.Load(reader); }
                }

                return tDefs;
            }
        }
 
        /// <summary>
        /// Runs no query: returns a single row, built from the connection's name with Id 0 and
        /// DateTime.MinValue, as the only database.
        /// </summary>
        protected override DataTable GetDatabases(IConnection connection)
        {
            var tDbs = new DataTable
            {
                Columns =
                {
                    { "Name", typeof(string) },
                    { "Id", typeof(short) },
                    { "Date", typeof(DateTime) }
                },
                Rows =
                {
                    new object[] { connection.Name, 0, DateTime.MinValue }                    
                }
            };

            return tDbs;
        }
 
        /// <summary>
        /// Removes the sysdiagrams row so the table is not listed as a user table. SingleOrDefault
        /// throws if that name appears more than once.
        /// </summary>
        protected override DataTable GetTables(IDataSource source)
        {
            // Passing null asks for the Tables collection with no restrictions, so every table the
            // provider reports comes back.
            var tables = this.GetSchema(source, "Tables", null);

            var diagrams = 
                (from r in tables.AsEnumerable()
                 where r.Field<string>("TABLE_NAME") == "sysdiagrams"
                 select r).SingleOrDefault();

            if (diagrams != null)
            {
                tables.Rows.Remove(diagrams);
            }

            return tables;
        }
        
        protected override DataTable GetColumns(IDataEntity table)
        {
            using (var cnn = this.GetDbConnection(table.GetDataSource()))
            {
                var command = cnn.Connection.CreateCommand();
                // The where 0=1 filter returns no rows, so the command yields only column
                // metadata; the table name is formatted by the name formatter.
                command.CommandText = "Select * from " + this.Formatter.Format(table) + " where 0=1";

                // SchemaOnly reads metadata without data; the reader is closed before the key and
                // default queries open their own connections.
                var reader = command.ExecuteReader(CommandBehavior.SchemaOnly);
                var tbl = reader.GetSchemaTable();
                tbl.TableName = table.Name;
                reader.Close();

                // SetField throws on a read-only column, so IsKey is made writable before key
                // flags are set below.
                tbl.Columns["IsKey"].ReadOnly = false;

                var keys = this.GetPrimaryKeys(table);

                foreach (var keysRow in keys.AsEnumerable())
                {
                    // If GetPrimaryKeys returns COLUMN_NAME Id, the schema row with ColumnName Id
                    // gets IsKey true; names with no schema row are skipped, and SingleOrDefault
                    // throws if two rows share a name.
                    var row = tbl.AsEnumerable()
                        .SingleOrDefault(r => r.Field<string>("ColumnName") == keysRow.Field<string>("COLUMN_NAME"));

                    if (row != null)
                    {
                        row.SetField("IsKey", true);
                    }
                }

                // Typed as object so each default keeps the type it has in COLUMN_DEFAULT; columns
                // with no default row keep DBNull.
                tbl.Columns.Add("DefaultValue", typeof(object));

                var defaults = this.GetDefaultValues(table);

                foreach (var defaultsRow in defaults.AsEnumerable())
                {
                    var row = tbl.AsEnumerable()
                        .SingleOrDefault(r => r.Field<string>("ColumnName") == defaultsRow.Field<string>("COLUMN_NAME"));

                    if (row != null)
                    {
                        row.SetField("DefaultValue", defaultsRow.Field<object>("COLUMN_DEFAULT"));
                    }
                }

                return tbl;
            }
        }
 
        /// <summary>
        /// Runs one resource query for the whole source with no table parameter, loading all the
        /// foreign keys it returns.
        /// </summary>
        protected override DataTable GetForeignKeys(IDataSource database)
        {
            using (var cnn = this.GetDbConnection(database))
            {
                var foreignKeys = new DataTable("ForeignKeys");

                using (var command = cnn.Connection.CreateCommand())
                {
                    command.CommandText = Resources.SQLSourceForeignKeys;
                    using (var reader = command.ExecuteReader()) { foreignKeys.Load(reader); }
                }

                return foreignKeys;
            }
        }

        /// <summary>
        /// Reads only the foreign keys of one table, whose name is passed as a parameter.
        /// </summary>
        protected override DataTable GetForeignKeys(IDataEntity table)
        {
            using (var cnn = this.GetDbConnection(table.GetDataSource()))
            {
                var foreignKeys = new DataTable("ForeignKeys");

                using (var command = cnn.Connection.CreateCommand())
                {
                    command.CommandText = string.Format(Resources.SQLTableForeignKeys, table.Name);
                    AddParameter(command, "@table", table.Name);
                    using (var reader = command.ExecuteReader()) { foreignKeys.Load(reader); }
                }

                return foreignKeys;
            }
        }
    } // SqlServerCeSchemaAdapter
} // Framework.Application.SqlServerCe
