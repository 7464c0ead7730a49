using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;

using Framework.Converters;
using Framework.Integration.Data;

namespace Framework.Application.Data
{
    /// <summary>
    /// Base of the providers' data adapters: reads and writes the entity's table over the
    /// connection of its data source. Writes of one call run in one transaction, or in the
    /// transaction of the current scope.
    /// </summary>
    public abstract class DbDataAdapter : DataAdapter
    {
        private readonly IConnectionStringBuilder _Builder;
        private readonly IDbQueryBuilder _Formatter;

        protected IDataEntity Element
        {
            get { return Entity; }
        }

        protected IConnectionStringBuilder Builder
        {
            get { return _Builder; }
        }

        protected IDbQueryBuilder Formatter
        {
            get { return _Formatter; }
        }

        protected DbDataAdapter(IDataContext<Guid> context, IDataEntity entity, IConnectionStringBuilder builder, IDbQueryBuilder formatter)
            : base(context, entity)
        {
            _Builder = builder;
            _Formatter = formatter;
        }

        protected DbConnectionAdapter CreateConnection()
        {
            return new DbConnectionFactory(Entity.GetDataSource().GetConnection().GetProvider().Invariant, Builder.Build(Entity.GetDataSource())).Create();
        }

        protected IDbCommand CreateCommand(IDbConnection connection, IDbTransaction transaction)
        {
            IDbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            int timeout = Entity.GetDataSource().GetConnection().CommandTimeOut;
            if (timeout > 0)
                command.CommandTimeout = timeout;
            return command;
        }

        /// <summary>
        /// The default reads the new key as the scalar result of the insert and its IdentityText.
        /// </summary>
        protected virtual void ExecuteInsertWithIdentity(IDbCommand command, IItem item)
        {
            SetIdentityKey(item, command.ExecuteScalar());
        }

        protected void SetIdentityKey(IItem item, object value)
        {
            IDataProperty property = Entity.GetIdentityProperty();
            item[property.PropertyUid] = value == null || value == DBNull.Value ? null : TypeChangeHelper.ChangeType(value, property.PropertyType);
        }

        protected override int DoSelect(Expression<Func<IItem, bool>> where)
        {
            var items = Context[Entity.EntityUid];
            var properties = Entity.GetProperties();
            int count = 0;
            using (DbConnectionAdapter connection = CreateConnection())
            using (IDbCommand command = CreateCommand(connection.Connection, ScopeTransaction(connection.Connection)))
            {
                command.CommandText = Formatter.BuildSelectStatement(command, Entity, where);
                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        IItem item = items.Create();
                        for (int i = 0; i < properties.Count; i++)
                            item[properties[i].PropertyUid] = reader.IsDBNull(i) ? null : TypeChangeHelper.ChangeType(reader.GetValue(i), properties[i].PropertyType);
                        OnDataReceived(item);
                        count++;
                    }
                }
            }
            return count;
        }

        protected override void DoInsert(ICollection<IItem> items)
        {
            bool identity = Entity.GetIdentityProperty() != null;
            Write(items, TriggerTask.Insert, Formatter.BuildInsertStatement, (command, item) =>
            {
                if (identity)
                    ExecuteInsertWithIdentity(command, item);
                else
                    command.ExecuteNonQuery();
            });
        }

        protected override void DoUpdate(ICollection<IItem> items)
        {
            Write(items, TriggerTask.Update, Formatter.BuildUpdateStatement, (command, item) => command.ExecuteNonQuery());
        }

        protected override void DoDelete(ICollection<IItem> items)
        {
            Write(items, TriggerTask.Delete, Formatter.BuildDeleteStatement, (command, item) => command.ExecuteNonQuery());
        }

        protected override int DoDelete(Expression<Func<IItem, bool>> where)
        {
            int changes = 0;
            Run((connection, transaction) =>
            {
                using (IDbCommand command = CreateCommand(connection, transaction))
                {
                    command.CommandText = Formatter.BuildDeleteStatement(command, Entity, where);
                    changes = command.ExecuteNonQuery();
                }
            });
            return changes;
        }

        /// <summary>
        /// One command for all items; SetValue triggers run as each item's values are bound.
        /// </summary>
        private void Write(ICollection<IItem> items, TriggerTask task, Func<DbCommandAdapter, IDataEntity, string> build, Action<IDbCommand, IItem> execute)
        {
            Run((connection, transaction) =>
            {
                using (IDbCommand command = CreateCommand(connection, transaction))
                {
                    var adapter = new DbCommandAdapter(task, command, Formatter.Converter);
                    command.CommandText = build(adapter, Entity);
                    foreach (IItem item in items)
                    {
                        adapter.SetValues(item);
                        execute(command, item);
                        adapter.FixValues(item);
                    }
                }
            });
        }

        /// <summary>
        /// The transaction the current scope holds for the connection; null outside one.
        /// </summary>
        private static IDbTransaction ScopeTransaction(IDbConnection connection)
        {
            return DbConnectionScope.TransactionRequired(connection) ? null : DbConnectionScope.GetTransaction(connection);
        }

        /// <summary>
        /// Commits its own transaction, or leaves the scope's transaction to the scope.
        /// </summary>
        private void Run(Action<IDbConnection, IDbTransaction> action)
        {
            using (DbConnectionAdapter connection = CreateConnection())
            {
                if (!DbConnectionScope.TransactionRequired(connection.Connection))
                {
                    action(connection.Connection, DbConnectionScope.GetTransaction(connection.Connection));
                    return;
                }
                using (IDbTransaction transaction = connection.Connection.BeginTransaction())
                {
                    action(connection.Connection, transaction);
                    transaction.Commit();
                }
            }
        }
    }
}
