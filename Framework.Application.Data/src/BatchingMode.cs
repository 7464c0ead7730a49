namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents the batching mode of an operaton.
    /// </summary>
    [Flags]
    public enum BatchingMode
    {
        /// <summary>
        /// No batching.
        /// </summary>
        None = 1,
        /// <summary>
        /// Batching in sync mode.
        /// </summary>
        /// <remarks>
        /// Short-running operations only, no data maniuplations.
        /// </remarks>
        Sync = 2,
        /// <summary>
        /// Batching in async mode.
        /// </summary>
        /// <remarks>
        /// Long-runnig and data manipulations possible.
        /// </remarks>
        Async = 4,
        /// <summary>
        /// Let's the called object decide which mode is to be used.
        /// </summary>
        SyncOrAsync = 6
    }
}
