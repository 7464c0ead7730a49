namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Represents the possible conflict resolutions for items
    /// when new items are added to an item context.
    /// </summary>
    [Flags]
    public enum ContextConflict
    {
        /// <summary>
        /// The item remains in the context.
        /// </summary>
        Keep = 1,
        /// <summary>
        /// The item is replaced with the new one.
        /// </summary>
        Replace = 2,
        /// <summary>
        /// The item is updated with the values of the new one.
        /// </summary>
        Merge = 4,
        /// <summary>
        /// The item is updated with the changed values of the new one.
        /// </summary>
        MergeReplace = Merge | Replace,
        /// <summary>
        /// A new item whose key is already in the context throws.
        /// </summary>
        Exception = 8
    }
}
