using System;
using System.Data;
using System.Data.Common;

using Framework.Integration.Data;

namespace Framework.Application.Data
{
    /// <summary>
    /// Base of the providers' schema adapters. By default, databases, tables, keys and indexes
    /// come from the ADO.NET schema collections, and columns from the schema table of a reader
    /// (ColumnName, DataType, AllowDBNull, IsKey, ...).
    /// </summary>
    public abstract class DbSchemaAdapter : IDbSchemaAdapter
    {
        private readonly IConnectionStringBuilder _Builder;
        private readonly INameFormatter _Formatter;

        protected IConnectionStringBuilder Builder
        {
            get { return _Builder; }
        }

        protected INameFormatter Formatter
        {
            get { return _Formatter; }
        }

        public virtual int DatabaseNameColumn
        {
            get { return 0; }
        }

        public virtual string TableNameColumn
        {
            get { return "TABLE_NAME"; }
        }

        public virtual string ColumnNameColumn
        {
            get { return "ColumnName"; }
        }

        protected DbSchemaAdapter(IConnectionStringBuilder builder, INameFormatter formatter)
        {
            _Builder = builder;
            _Formatter = formatter;
        }

        /// <summary>
        /// Opens a connection to the data source, or takes it from the current connection scope.
        /// </summary>
        protected DbConnectionAdapter GetDbConnection(IDataSource source)
        {
            return new DbConnectionFactory(source.GetConnection().GetProvider().Invariant, Builder.Build(source)).Create();
        }

        private DbConnectionAdapter GetDbConnection(IConnection connection)
        {
            return new DbConnectionFactory(connection.GetProvider().Invariant, Builder.Build(connection)).Create();
        }

        /// <summary>
        /// Adds a value the command text takes as a parameter; null goes as DBNull.
        /// </summary>
        protected static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        protected DataTable GetSchema(IConnection connection, string collectionName, string[] restrictions)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(connection))
                return adapter.Connection.GetSchema(collectionName, restrictions);
        }

        protected DataTable GetSchema(IDataSource source, string collectionName, string[] restrictions)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(source))
                return adapter.Connection.GetSchema(collectionName, restrictions);
        }

        /// <summary>
        /// Restricted to the entity's database and table name.
        /// </summary>
        protected virtual DataTable GetSchema(IDataEntity table, string collectionName)
        {
            return GetSchema(table.GetDataSource(), collectionName, new string[] { table.GetDataSource().Name, null, table.Name });
        }

        protected virtual DataTable GetDatabases(IConnection connection)
        {
            return GetSchema(connection, "Databases", null);
        }

        protected virtual DataTable GetTables(IDataSource source)
        {
            return GetSchema(source, "Tables", new string[] { source.Name });
        }

        protected virtual DataTable GetColumns(IDataEntity table)
        {
            using (DbConnectionAdapter adapter = GetDbConnection(table.GetDataSource()))
            using (DbCommand command = adapter.Connection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM " + Formatter.Format(table);
                using (DbDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                    return reader.GetSchemaTable();
            }
        }

        protected virtual DataTable GetForeignKeys(IDataSource database)
        {
            return GetSchema(database, "ForeignKeys", new string[] { database.Name });
        }

        protected virtual DataTable GetForeignKeys(IDataEntity table)
        {
            return GetSchema(table, "ForeignKeys");
        }

        protected virtual DataTable GetIndexes(IDataSource database)
        {
            return GetSchema(database, "Indexes", new string[] { database.Name });
        }

        protected virtual DataTable GetIndexes(IDataEntity table)
        {
            return GetSchema(table, "Indexes");
        }

        public DataTable GetSchema(IConnection connection, DbCollectionType type)
        {
            if (type == DbCollectionType.Databases)
                return GetDatabases(connection);
            throw new NotSupportedException(type.ToString());
        }

        public DataTable GetSchema(IDataSource source, DbCollectionType type)
        {
            switch (type)
            {
                case DbCollectionType.Tables: return GetTables(source);
                case DbCollectionType.ForeignKeys:
                case DbCollectionType.ForeignColumns: return GetForeignKeys(source);
                case DbCollectionType.Indexes: return GetIndexes(source);
            }
            throw new NotSupportedException(type.ToString());
        }

        public DataTable GetSchema(IDataEntity entity, DbCollectionType type)
        {
            switch (type)
            {
                case DbCollectionType.Columns: return GetColumns(entity);
                case DbCollectionType.ForeignKeys:
                case DbCollectionType.ForeignColumns: return GetForeignKeys(entity);
                case DbCollectionType.Indexes: return GetIndexes(entity);
            }
            throw new NotSupportedException(type.ToString());
        }
    }
}
