/*
 * Keeps a stack of connection scopes for each thread: each constructor pushes itself as current,
 * and Dispose restores the nearest earlier scope that is not yet disposed. The scope holds no data
 * itself; table lookups go through the current transaction scope's DataSet.
 */
using System;
using System.Data;
using Framework.Application.Infrastructure;

namespace Framework.Application.Data
{
    public sealed class DataSetConnectionScopeFactory : IConnectionScopeFactory
    {
        /// <summary>
        /// The connection is not used; creating the scope makes it current on the calling thread.
        /// </summary>
        public IConnectionScope Create(IConnection connection)
        {
            return new DataSetConnectionScope();
        }
    }

    public class DataSetConnectionScope : IConnectionScope
    {
        [ThreadStatic]
        // The current DataSetConnectionScope.
        private static DataSetConnectionScope __CurrentScope;

        public static DataSetConnectionScope Current
        {
            get
            {
                return __CurrentScope;
            }
        }

        // The prior scope in the chain of connection scopes.
        private readonly DataSetConnectionScope _PriorScope;

        private DataSetConnectionScope PriorScope
        {
            get
            {
                return _PriorScope;
            }
        }

        private bool IsDisposed { get; set; }

        public DataSetConnectionScope()
        {
            this._PriorScope = __CurrentScope;

            __CurrentScope = this;
        }

        public static DataTable GetDataTable(IDataEntity entity)
        {
            // A scope must be open on this thread; with none, __CurrentScope is null and the call
            // throws.
            return __CurrentScope.GetScopeDataTable(entity);
        }

        protected DataTable GetScopeDataTable(IDataEntity entity)
        {
            return DataSetTransactionScope.GetDataTable(entity);
        }

        public void Dispose()
        {
            if (!IsDisposed)
            {
                // We need to reinstate the prior scope in the chain,
                // provided it has not already been disposed.
                if (__CurrentScope == this)
                {
                    DataSetConnectionScope prior = PriorScope;

                    // Scopes disposed out of order are skipped. With A then B open, disposing A
                    // only marks it, and disposing B later walks past A to null.
                    while (prior != null && prior.IsDisposed)
                    {
                        prior = prior.PriorScope;
                    }

                    __CurrentScope = prior;
                }

                IsDisposed = true;
            }
        }

    }
}
