/*
 * Executes commands for a single value of type T. A null or DBNull result gives default(T), a
 * value already of type T is returned as is, and anything else throws; for example, a long result
 * read with T as int fails instead of being converted.
 */
using System;
using System.Data.Common;

namespace Framework.Integration.Data
{
    public class ScalarDataAdapter<T> : DataAccessAdapter<T>
    {
        #region Constructor(s)
        public ScalarDataAdapter(string providerName, string connectionString)
            : base(providerName, connectionString)
        { }
        #endregion

        #region Overridden
        protected override T ExecuteCommand(DbCommand command)
        {
            object result = command.ExecuteScalar();
            if (result is T) return (T)result;
            else if (result == null || result == DBNull.Value) return default(T);
            throw new InvalidOperationException("Object returned was of the wrong type.");
        }
        #endregion
    }
}
