using System;
using System.Collections.Generic;
using System.Data;

using Framework.Application.Infrastructure;

namespace Framework.Application.Data
{
    public abstract partial class DbDataTransaction<T>
    {
        protected void Execute(string query, string trace)
        {
            Execute(new[] { query }, trace);
        }

        /// <summary>
        /// Runs the statements in order in one transaction (or the scope's), rolled back when one
        /// fails; the failure is logged and rethrown.
        /// </summary>
        protected void Execute(IEnumerable<string> queries, string trace)
        {
            try
            {
                this.Trace(Element, trace, Element.Name);

                StartTransaction();
                try
                {
                    foreach (string query in queries)
                    {
                        using (IDbCommand command = CreateCommand())
                        {
                            command.CommandText = query;
                            command.ExecuteNonQuery();
                        }
                    }
                    CommitTransaction();
                }
                catch
                {
                    RollbackTransaction();
                    throw;
                }
            }
            catch (Exception ex)
            {
                this.Error(ex, Element, trace, Element.Name);
                throw;
            }
            finally
            {
                DisposeTransaction();
            }
        }
    }
}
