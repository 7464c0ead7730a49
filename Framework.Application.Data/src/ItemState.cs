namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Specifies the current state of the DataRow with respect to its collection.
    /// </summary>
    [Flags]
    public enum ItemState
    {
        /// <summary>
        /// DataRow is unchanged from the way it was originally loaded.
        /// </summary>
        Unchanged = 2,
        /// <summary>
        /// DataRow has been added to a collection but flag is not set to unchanged yet.
        /// </summary>
        Added = 4,
        /// <summary>
        /// DataRow has been deleted from a collection but flag is not set to unchanged yet.
        /// </summary>
        Deleted = 8,
        /// <summary>
        /// DataRow has been changed but flag is not set to unchanged yet.<br />
        /// DataRowVersion.Default returns DataRowVersion.Modified for modified DataRow.
        /// </summary>
        Modified = 16,
    }
}
