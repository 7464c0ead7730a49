/*
 * Reads MySQL catalog metadata: the tables of one database from information_schema, the column
 * list extended with each column's default value, and foreign keys either for a whole database or
 * for a single table. Each query method opens its own connection through GetDbConnection and runs
 * one command with the names bound as parameters. It then loads the reader into a new DataTable
 * and disposes the command and connection before returning it. GetColumns combines two results by
 * merging the defaults into the base column table by column name.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

using Framework.Application.Data;

using MySql.Data.MySqlClient;

namespace Framework.Application.Mysql
{
    /// <summary>
    /// Represents a <see cref="DbSchemaAdapter"/> implementation for Mysql objects.
    /// </summary>
    public sealed class MysqlSchemaAdapter : DbSchemaAdapter
    {
        /// <summary>
        /// The base uses this index to find the database-name column, given here as
        /// Columns.DatabaseName cast to an integer.
        /// </summary>
        public override Int32 DatabaseNameColumn
        {
            get
            {
                return (Int32)Columns.DatabaseName;
            }
        }

        /// <summary>
        /// Passes a MySQL connection-string builder and name formatter to the base; the class keeps
        /// no state of its own.
        /// </summary>
        public MysqlSchemaAdapter()
            : base(new MysqlConnectionStringBuilder(), new MysqlNameFormatter()) { }

        /// <summary>
        /// Reads the column defaults of one table with the SQLTableDefaultValues resource query.
        /// The source and table names are passed as parameters. Its rows must carry COLUMN_NAME
        /// and COLUMN_DEFAULT, which GetColumns reads.
        /// </summary>
        private DataTable GetDefaultValues(IDataEntity table)
        {
            // Disposing the adapter closes the connection, but the DataTable has already been
            // filled, so the caller gets usable rows without an open connection.
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                DataTable data = new DataTable("DefaultValues");
                using (DbCommand command = adapter.Connection.CreateCommand())
                {
                    // The names reach the resource text as String.Format arguments and also as the
                    // two parameters below, so the query text may use either.
                    command.CommandText = String.Format(Properties.Resources.SQLTableDefaultValues, table.GetDataSource().Name, table.Name);
                    AddParameter(command, "@p_schema_name", table.GetDataSource().Name);
                    AddParameter(command, "@p_table_name", table.Name);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        // Load reads the reader to its end, so every row is copied before the
                        // reader and command are disposed.
                        data.Load(reader);
                    }
                }

                return data;
            }
        }

        protected override DataTable GetTables(IDataSource source)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(source))
            {
                DataTable data = new DataTable("Tables");
                using (DbCommand command = adapter.Connection.CreateCommand())
                {
                    // Lists tables and views of the given schema only; table_type tells base
                    // tables from views.
                    command.CommandText = "SELECT table_name, table_schema, table_type FROM information_schema.TABLES WHERE table_schema=@p_schema_name";
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p_schema_name";
                    parameter.Value = source.Name;
                    command.Parameters.Add(parameter);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        data.Load(reader);
                    }
                }

                return data;
            }
        }

        protected override DataTable GetColumns(IDataEntity table)
        {
            // The new DefaultValue column starts as DBNull in every row and is filled only where
            // the defaults query returns a matching column.
            DataTable data = base.GetColumns(table);
            data.Columns.Add("DefaultValue", typeof(Object));

            DataTable defaults = GetDefaultValues(table);
            foreach (DataRow defaultsRow in defaults.AsEnumerable())
            {
                // Matching uses exact, case-sensitive string equality. For example, a defaults row
                // with COLUMN_NAME "id" fills the base row whose ColumnName is "id".
                // SingleOrDefault throws if two base rows share a name.
                DataRow columnRow = data.AsEnumerable().SingleOrDefault(r => r.Field<String>("ColumnName") == defaultsRow.Field<String>("COLUMN_NAME"));
                // Defaults rows whose column is not in the base list are skipped without error.
                if (columnRow != null)
                {
                    // A NULL COLUMN_DEFAULT reads as null and leaves the field empty.
                    columnRow.SetField("DefaultValue", defaultsRow.Field<Object>("COLUMN_DEFAULT"));
                }
            }

            return data;
        }

        /// <summary>
        /// Reads foreign keys across the whole database, whose name is passed as a parameter.
        /// </summary>
        protected override DataTable GetForeignKeys(IDataSource database)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(database))
            {
                DataTable data = new DataTable("ForeignKeys");
                using (DbCommand command = adapter.Connection.CreateCommand())
                {
                    // Only the database name is supplied, both as a format argument and as
                    // @p_schema_name.
                    command.CommandText = String.Format(Properties.Resources.SQLSourceForeignKeys, database.Name);
                    AddParameter(command, "@p_schema_name", database.Name);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        data.Load(reader);
                    }
                }

                return data;
            }
        }

        /// <summary>
        /// Reads the foreign keys of one table. The source and table names are passed as
        /// parameters.
        /// </summary>
        protected override DataTable GetForeignKeys(IDataEntity table)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                DataTable data = new DataTable("ForeignKeys");
                using (DbCommand command = adapter.Connection.CreateCommand())
                {
                    command.CommandText = String.Format(Properties.Resources.SQLTableForeignKeys, table.GetDataSource().Name, table.Name);
                    AddParameter(command, "@p_schema_name", table.GetDataSource().Name);
                    AddParameter(command, "@p_table_name", table.Name);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        data.Load(reader);
                    }
                }

                return data;
            }
        }
    }
}
