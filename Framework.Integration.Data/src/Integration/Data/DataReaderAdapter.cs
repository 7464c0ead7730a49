/*
 * Executes commands as data readers, passing the CommandBehavior fixed at construction to each
 * ExecuteReader call; the shorter constructor uses CommandBehavior.Default. The returned reader
 * stays tied to its open connection, which the base Execute leaves undisposed for readers.
 */
using System.Data;
using System.Data.Common;

namespace Framework.Integration.Data
{
    public class DataReaderAdapter : DataAccessAdapter<IDataReader>
    {
        #region Properties
        private readonly CommandBehavior _Behavior;

        private CommandBehavior Behavior
        {
            get { return _Behavior; }
        }
        #endregion

        #region Constructor(s)
        public DataReaderAdapter(string providerName, string connectionString, CommandBehavior behavior)
            : base(providerName, connectionString)
        {
            _Behavior = behavior;
        }
        public DataReaderAdapter(string providerName, string connectionString)
            : this(providerName, connectionString, CommandBehavior.Default)
        { }
        #endregion

        #region Overridden
        protected override IDataReader ExecuteCommand(DbCommand command)
        {
            return command.ExecuteReader(Behavior);
        }
        #endregion
    }
}
