using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Framework.Application.Data;

namespace Framework.Application.Oracle
{
    /// <summary>
    /// Oracle schema adapter.
    /// </summary>
    /// <see cref="http://msdn.microsoft.com/en-us/library/k6e8ws9f.aspx"/>
    public sealed class OracleSchemaAdapter : DbSchemaAdapter
    {
        /// <summary>
        /// Declare a "Table Name" column name.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
        public override string TableNameColumn
        {
            get
            {
                // Must match the column selected from ALL_OBJECTS in GetTables.
                return "OBJECT_NAME";
            }
        }

        /// <summary>
        /// Declare a "Column Name" column name.
        /// </summary>
        public override string ColumnNameColumn
        {
            get
            {
                // Must match the column selected from all_tab_columns in GetColumns.
                return "COLUMN_NAME";
            }
        }

        /// <summary>
        /// Initiate a Oracle Schema Adapter.
        /// </summary>
        public OracleSchemaAdapter() : base(new ODPConnectionStringBuilder(), new OracleNameFormatter())
        {
        }

        /// <summary>
        /// Add a bound parameter to the command.
        /// </summary>
        /// <param name="command">Command to receive the parameter.</param>
        /// <param name="name">Name of the parameter.</param>
        /// <param name="value">Value of the parameter.</param>
        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            // A null value is sent as DBNull so that it reaches the server as SQL NULL.
            parameter.Value = value ?? DBNull.Value;
            // Every query here adds its parameters in the order their placeholders appear in the
            // SQL; keep that order when editing a query.
            command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Get idnex table with formated column names.
        /// </summary>
        /// <param name="table">Table that contains indexes.</param>
        /// <returns>Return indexes.</returns>
        private DataTable GetIndexes(DataTable table)
        {
            // Renames the index columns in place to the names used by the key tables. The same
            // instance is returned, and a missing source column throws.
            table.Columns["INDEX_NAME"].ColumnName = "CONSTRAINT_NAME";
            table.Columns["COLUMN_POSITION"].ColumnName = "ORDINAL_POSITION";
            return table;
        }

        /// <summary>
        /// Get keys by entity.
        /// </summary>
        /// <param name="table">Table look up for keys.</param>
        /// <returns>Return keys detail.</returns>
        private DataTable GetKeys(IDataEntity table)
        {
            // Opens its own connection. This method runs while GetColumns still holds its
            // connection, so two are open at once.
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                DataTable keys = new DataTable("UniqueKeys");
                using (var command = adapter.Connection.CreateCommand())
                {
                    // http://www.oracle-base.com/dictionary/all_constraints.php
                    // http://www.oracle-base.com/dictionary/all_cons_columns.php
                    command.CommandText = "SELECT cols.COLUMN_NAME, cons.CONSTRAINT_TYPE FROM all_constraints cons INNER JOIN all_cons_columns cols ON cons.CONSTRAINT_NAME = cols.CONSTRAINT_NAME AND cons.OWNER = cols.OWNER WHERE cons.OWNER = :owner AND cons.CONSTRAINT_TYPE IN ('P','U') AND cols.TABLE_NAME = :tableName";
                    AddParameter(command, "owner", table.GetDataSource().Name);
                    AddParameter(command, "tableName", table.Name);
                    using (var dataReader = command.ExecuteReader())
                    {
                        keys.Load(dataReader);
                    }
                }
                return keys;
            }
        }

        /// <summary>
        /// Get databases from connection.
        /// </summary>
        /// <returns>Return all user schemas.</returns>
        protected override DataTable GetDatabases(IConnection connection)
        {
            // The Users collection is restricted to the connected user name, so only that user's
            // schema is listed.
            return GetSchema(connection, "Users", new[] { connection.UserName });
        }

        /// <summary>
        /// Get all tables and views from the source.
        /// </summary>
        /// <param name="source">Data source.</param>
        /// <returns>Return all tables and views.</returns>
        protected override DataTable GetTables(IDataSource source)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(source))
            {
                DataTable tables = new DataTable("Tables");
                using (var command = adapter.Connection.CreateCommand())
                {
                    // http://www.oracle-base.com/dictionary/all_objects.php
                    command.CommandText = "SELECT OBJECT_NAME, OBJECT_TYPE FROM ALL_OBJECTS WHERE OWNER = :owner AND OBJECT_TYPE IN ('TABLE','VIEW')";
                    AddParameter(command, "owner", source.Name);
                    using (var dataReader = command.ExecuteReader())
                    {
                        tables.Load(dataReader);
                    }
                }
                return tables;
            }
        }

        /// <summary>
        /// Get columns in a specified table.
        /// </summary>
        /// <param name="table">Table where to get columns.</param>
        /// <returns>Return columns details in the specified table.</returns>
        protected override DataTable GetColumns(IDataEntity table)
        {
            // Get columns.
            DataTable columns;
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                columns = new DataTable("Columns");
                using (var command = adapter.Connection.CreateCommand())
                {
                    // http://www.oracle-base.com/dictionary/dba_tab_columns.php
                    command.CommandText = "SELECT COLUMN_NAME, COLUMN_ID, NULLABLE, DATA_TYPE, DATA_DEFAULT, DATA_LENGTH, DATA_PRECISION, DATA_SCALE FROM all_tab_columns WHERE OWNER = :owner AND TABLE_NAME = :tableName";
                    AddParameter(command, "owner", table.GetDataSource().Name);
                    AddParameter(command, "tableName", table.Name);
                    using (var dataReader = command.ExecuteReader())
                    {
                        columns.Load(dataReader);
                    }
                }

                // Flag columns are added after loading. Rows of columns that belong to no key keep
                // DBNull here, not false.
                columns.Columns.Add("IS_KEY", typeof(bool));
                columns.Columns.Add("IS_UNIQUE", typeof(bool));

                // Get keys then loop on all key column and set special flag.
                DataTable keys = GetKeys(table);
                foreach (DataRow row in keys.AsEnumerable())
                {
                    // Compares every key row with every column by exact, case-sensitive name.
                    foreach (DataRow column in columns.AsEnumerable().Where(r => r.Field<string>("COLUMN_NAME") == row.Field<string>("COLUMN_NAME")))
                    {
                        // Any type other than 'P' is treated as unique. The query returns only 'P'
                        // and 'U', and a column in both kinds of key gets both flags.
                        if (row.Field<string>("CONSTRAINT_TYPE") == "P")
                        {
                            column.SetField("IS_KEY", true);
                        }
                        else
                        {
                            column.SetField("IS_UNIQUE", true);
                        }
                    }
                }

                return columns;
            }
        }

        /// <summary>
        /// Get foreign keys in the specified database.
        /// </summary>
        /// <param name="database">Data source to search foreign keys.</param>
        /// <returns>Return all foreign keys in the specified database.</returns>
        protected override DataTable GetForeignKeys(IDataSource database)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(database))
            {
                DataTable keys = new DataTable("ForeignKeys");
                using (var command = adapter.Connection.CreateCommand())
                {
                    // http://psoug.org/reference/all_constraints.html
                    // http://psoug.org/reference/all_cons_columns.html
                    command.CommandText = "SELECT C.CONSTRAINT_NAME,'FOREIGN KEY' AS CONSTRAINT_TYPE,'' AS UPDATE_RULE, C.DELETE_RULE,F.TABLE_NAME,P.TABLE_NAME AS FKEY_TO_TABLE,F.COLUMN_NAME AS FKEY_FROM_COLUMN,P.COLUMN_NAME AS FKEY_TO_COLUMN FROM all_constraints C INNER JOIN all_cons_columns F ON C.CONSTRAINT_NAME = F.CONSTRAINT_NAME AND C.OWNER = F.OWNER INNER JOIN all_cons_columns P ON C.R_CONSTRAINT_NAME = P.CONSTRAINT_NAME AND C.OWNER = P.OWNER AND F.position = P.position WHERE C.OWNER = :owner AND C.CONSTRAINT_TYPE ='R'";
                    AddParameter(command, "owner", database.Name);
                    using (var dataReader = command.ExecuteReader())
                    {
                        keys.Load(dataReader);
                    }
                }
                return keys;
            }
        }

        /// <summary>
        /// Get foreign keys in the specified table.
        /// </summary>
        /// <param name="table">Table where to search foreign keys.</param>
        /// <returns>Return all foreign key in the specified table.</returns>
        protected override DataTable GetForeignKeys(IDataEntity table)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            {
                DataTable keys = new DataTable("ForeignKeys");
                using (var command = adapter.Connection.CreateCommand())
                {
                    // Same query as the database-wide version, narrowed to foreign keys declared
                    // on this table.
                    command.CommandText = "SELECT C.CONSTRAINT_NAME,'FOREIGN KEY' AS CONSTRAINT_TYPE, '' AS UPDATE_RULE,C.DELETE_RULE,F.TABLE_NAME,P.TABLE_NAME AS FKEY_TO_TABLE,F.COLUMN_NAME AS FKEY_FROM_COLUMN,P.COLUMN_NAME AS FKEY_TO_COLUMN FROM all_constraints C INNER JOIN all_cons_columns F ON C.CONSTRAINT_NAME = F.CONSTRAINT_NAME AND C.OWNER = F.OWNER INNER JOIN all_cons_columns P ON C.R_CONSTRAINT_NAME = P.CONSTRAINT_NAME AND C.OWNER = P.OWNER AND F.position = P.position WHERE C.OWNER = :owner AND C.CONSTRAINT_TYPE ='R' AND F.TABLE_NAME = :tableName";
                    AddParameter(command, "owner", table.GetDataSource().Name);
                    AddParameter(command, "tableName", table.Name);
                    using (var dataReader = command.ExecuteReader())
                    {
                        keys.Load(dataReader);
                    }
                }
                return keys;
            }
        }

        /// <summary>
        /// Get indexes in the specified database.
        /// </summary>
        /// <param name="database">Data source to search indexes.</param>
        /// <returns>Return all indexes in the specified database.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "database")]
        protected override DataTable GetIndexes(IDataSource database)
        {
            // Only the first restriction, the owner, is set, so the result holds index columns of
            // every table of that owner.
            return GetIndexes(GetSchema(database, "IndexColumns", new string[] { database.Name }));
        }

        /// <summary>
        /// Get indexes in the specified table.
        /// </summary>
        /// <param name="table">Table where to search indexes.</param>
        /// <returns>Return all indexes in the specified table.</returns>
        protected override DataTable GetIndexes(IDataEntity table)
        {
            return GetIndexes(GetSchema(table, "IndexColumns"));
        }

        /// <summary>
        /// Get schema from the specified table and collection name.
        /// </summary>
        /// <param name="table">Table to get schema.</param>
        /// <param name="collectionName">Name of the specific schema collection.</param>
        /// <returns>Return schema from the specified connection.</returns>
        protected override DataTable GetSchema(IDataEntity table, string collectionName)
        {
            // The owner restriction is the connection's user name, not the data source name used
            // by the SQL queries. The nulls leave the other restrictions open; index columns take
            // the table name as their fourth restriction.
            string owner = table.GetDataSource().GetConnection().UserName;
            return GetSchema(table.GetDataSource(), collectionName, 
                collectionName == "IndexColumns"
                    ? new string[] { owner, null, null, table.Name, null }
                    : new string[] { owner, table.Name, null });
        }
    }
}
