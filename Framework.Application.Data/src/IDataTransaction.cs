namespace Framework.Application.Data
{
    /// <summary>
    /// Provides support to manipulate DataContext objects in transactions scopes.
    /// </summary>
    /// <remarks>
    /// Start a call if there is no transaction started (at first) or nothing has occured
    /// that have been completed and the next opperation is going to affect the connection 
    /// anyway, other than that this can be methods that are strict in a transaction process.
    /// </remarks>
    public interface IDataTransaction
    {
        /// <summary>
        /// Starts a new transaction.
        /// </summary>
        void StartTransaction();

        /// <summary>
        /// Commits transaction in a batch.
        /// </summary>
        void CommitTransaction();

        /// <summary>
        /// Cancels transaction in a batch.
        /// </summary>
        void RollbackTransaction();
    }
}
