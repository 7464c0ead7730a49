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
        /// Indicates the workflow step that opens a data source.
        /// </summary>
        SourceStart = 16,
        /// <summary>
        /// Indicates the workflow step that closes a data source.
        /// </summary>
        SourceComplete = 32,
        /// <summary>
        /// Indicates the transform phase of a workflow.
        /// </summary>
        Transform = 64,

        // Other names the adapters, triggers and workflow views use.
        Get = Select,
        Before = Select,
        Add = Insert,
        BatchInsert = Insert,
        Create = Insert,
        BatchUpdate = Update,
        Remove = Delete,
        Write = Save,
        PreProcess = Save,
        Other = Init,
        DataAccess = Init | Delete,
        Load = DataAccess | SourceStart | SourceComplete,
        Execution = Load,
        BuildSameSide = Load,
        BuildOppositeSide = Transform,
        All = Load | Transform
    }
}
