/*
 * Runs SQL text against the data source held by the DbDataTransaction base. Both non-query calls
 * forward to the base Execute. The scalar and reader calls trace the call, open the connection,
 * run one command built from the query text and return its result. On failure they log through
 * Error with the trace text and the source's name, then rethrow, and DisposeTransaction runs
 * either way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Framework.Application.Infrastructure;


namespace Framework.Application.Data
{

    #region - classes -

    public class DbCommandExecution: DbDataTransaction<IDataSource> 
    {
        // Constructors
        public DbCommandExecution(IDataSource element, IConnectionStringBuilder builder, IDbQueryBuilder formatter, bool keepConnectionAlive):
            base(element, builder, formatter, keepConnectionAlive)
        { }
        /// <summary>
        /// Sets keepConnectionAlive to true, matching a call to the four-argument constructor with
        /// true.
        /// </summary>
        public DbCommandExecution(IDataSource element, IConnectionStringBuilder builder, IDbQueryBuilder formatter) 
            : this(element, builder, formatter, true) { }

        // Operations
        public virtual void ExecuteNonQuery(IEnumerable<string> queries, string trace)
        {
            // Execute
            this.Execute(queries, trace);
        }
        /// <summary>
        /// Hands the single query to the base Execute; neither ExecuteNonQuery overload adds
        /// tracing or error handling of its own.
        /// </summary>
        public virtual void ExecuteNonQuery(string query, string trace)
        {
            // Execute
            this.Execute(query, trace);
        }
        /// <summary>
        /// Returns what the provider's ExecuteScalar gives for the query, the first column of the
        /// first row, and the command is disposed before the value returns.
        /// </summary>
        public virtual object ExecuteScalar(string query, string trace)
        {
            // Bare throw keeps the original stack trace after logging, and finally calls
            // DisposeTransaction after success or failure.
            try
            {
                // Trace
                this.Trace(Element, trace, Element.Name);

                // Open
                this.OpenConnection();

                // Execute
                using (IDbCommand cmd = this.CreateCommand())
                {
                    // Append
                    cmd.CommandText = query;

                    // Execute
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                // Log
                this.Error(ex, Element, trace, Element.Name);

                // Next
                throw; //<--Important
            }
            finally
            {
                // Dispose
                this.DisposeTransaction();
            }
        }
        public virtual IDataReader ExecuteReader(string query, string trace)
        {
            // Follows the same trace, open, execute and log-and-rethrow steps as ExecuteScalar,
            // but the caller receives the IDataReader itself.
            try
            {
                // Trace
                this.Trace(Element, trace, Element.Name);

                // Open
                this.OpenConnection();

                // Execute
                using (IDbCommand cmd = this.CreateCommand())
                {
                    // Append
                    cmd.CommandText = query;

                    // Execute
                    return cmd.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                // Log
                this.Error(ex, Element, trace, Element.Name);

                // Next
                throw; //<--Important
            }
            finally
            {
                // Dispose
                this.DisposeTransaction();
            }
        }
    }

    #endregion
}
