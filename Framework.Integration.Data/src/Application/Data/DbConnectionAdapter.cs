/*
 * Wraps a connection so that disposing closes it, unless a DbConnectionScope is current, in which
 * case the connection stays open for the scope to reuse. After closing, the reference is cleared,
 * so a second Dispose does nothing.
 */
using System;
using System.Data.Common;

namespace Framework.Application.Data
{
    public class DbConnectionAdapter : IDisposable
    {
        public DbConnection Connection
        {
            get;
            private set;
        }

        public DbConnectionAdapter(DbConnection connection)
        {
            Connection = connection;
        }
        public virtual void Dispose()
        {
            if (Connection != null)
            {
                if (Framework.Integration.Data.DbConnectionScope.Current == null)
                {
                    Connection.Close();
                    Connection = null;
                }
            }
        }
    }
}
