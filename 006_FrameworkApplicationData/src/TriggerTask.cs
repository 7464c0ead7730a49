namespace Framework.Application.Data
{
    using System;

    /// <summary>
    /// Describes the mode of a data request.
    /// </summary>
    [Flags]
    public enum TriggerTask
    {
        /// <summary>
        /// Indicates a data request for selecting records.
        /// </summary>
        Select = 1,
        /// <summary>
        /// Indicates a data request for inserting records.
        /// </summary>
        Insert = 2,
        /// <summary>
        /// Indicates a data request for updating records.
        /// </summary>
        Update = 4,
        /// <summary>
        /// Indicates a data request for deleting records.
        /// </summary>
        Delete = 8,
        /// <summary>
        /// Indicates a data request for inserting and updating records.
        /// </summary>
        Save = Insert | Update,
        /// <summary>
        /// Indicates a data request for initializing new records.
        /// </summary>
        Init = Select  | Save,
        /// <summary>
        /// Indicates the building of a record read from a source, before it joins the context.
        /// </summary>
        Before = 16
    }
}
