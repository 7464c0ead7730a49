/*
 * Runs SQL text or a prepared command against a provider and turns the result into TData. Each
 * subclass supplies ExecuteCommand, which decides what a command yields, such as a reader, a table
 * or a scalar. The constructor wraps that method in the Command delegate, and every Execute
 * overload goes through the delegate. Connections come from a DbConnectionFactory built once from
 * the provider name and connection string.
 */
using System;
using System.Data;
using System.Data.Common;
using Framework.Application.Data;

namespace Framework.Integration.Data
{
    public abstract class DataAccessAdapter<TData> : IDataAccessAdapter<TData>
    {
        #region Properties
        private readonly DbConnectionFactory _Factory;

        protected DbConnectionFactory Factory
        {
            get { return _Factory; }
        }

        private readonly Func<DbCommand, TData> _Command;

        protected Func<DbCommand, TData> Command
        {
            get { return _Command; }
        }
        #endregion

        #region Constructor(s)
        protected DataAccessAdapter(string providerName, string connectionString)
        {
            _Factory = new DbConnectionFactory(providerName, connectionString);
            // The delegate calls the virtual ExecuteCommand, so the subclass override runs even
            // though the delegate is created in the base constructor.
            _Command = (command) => this.ExecuteCommand(command);
        }
        #endregion

        #region Utility & Helper(s)
        private DbCommand Create(DbConnection connection, string commandText, DbTransaction transaction)
        {
            DbCommand command = this.Create(connection, commandText);
            command.Transaction = transaction;
            return command;
        }
        private DbCommand Create(DbConnection connection, string commandText)
        {
            DbCommand command = connection.CreateCommand();
            // Commands built here are plain SQL text, not stored procedure names.
            command.CommandType = CommandType.Text;
            command.CommandText = commandText;
            return command;
        }
        #endregion

        #region Abstraction(s)
        protected abstract TData ExecuteCommand(DbCommand command);
        #endregion

        #region IDataAccessAdapter Members
        /// <summary>
        /// Uses whatever connection and transaction the given command already carries; no
        /// connection is opened or disposed here.
        /// </summary>
        public TData Execute(DbCommand command)
        {
            return Command.Invoke(command);
        }
        /// <summary>
        /// The connection adapter is disposed once the result is read, except for a reader, which
        /// relies on the connection staying open (CommandBehavior.CloseConnection closes it with
        /// the reader). Inside a DbConnectionScope the shared connection is reused.
        /// </summary>
        public TData Execute(string commandText)
        {
            DbConnectionAdapter adapter = Factory.Create();
            // Starting from the default lets the finally block test result even when Invoke
            // throws; the default is not a reader, so the adapter is still disposed.
            TData result = default(TData);
            try
            {
                return result = Command.Invoke(this.Create(adapter.Connection, commandText));
            }
            finally
            {
                if (!(result is IDataReader))
                    adapter.Dispose();
            }
        }

        public TData Execute(string commandText, DbTransaction transaction)
        {
            return Command.Invoke(this.Create(Factory.Create().Connection, commandText, transaction));
        }
        #endregion
    }
}
