namespace Framework.Application.Data
{
    /// <summary>
    /// Executes a functionality when some events are fired.
    /// </summary>
    /// <remarks>
    /// The events prefixed with [S]uccessful cannot be prevented from happening,
    /// but any uncompleted dependent functionality will be undone.
    /// </remarks>
    public enum TriggerEvent
    {
        /// <summary>
        /// Indicates that a trigger should run once the business object has been initialized.
        /// </summary>
        Enter,
        /// <summary>
        /// Indicates that a trigger should run before the data has been updated.
        /// </summary>
        Before,
        /// <summary>
        /// Indicates that a trigger should run after the data has been updated.
        /// </summary>
        After,
        /// <summary>
        /// Indicates that a trigger should run before the business object has been disposed.
        /// </summary>
        Leave,
        /// <summary>
        /// Indicates that a trigger should run as a value is set into a command.
        /// </summary>
        SetValue,
        /// <summary>
        /// Indicates that a trigger should run once a command has written the values.
        /// </summary>
        FixValue,
        /// <summary>
        /// Indicates that a trigger should run as the identity of a record is mapped between both sides.
        /// </summary>
        MapIdentity,

        // Other names the adapters and the workflow views use for the same moments.
        Instance = Before,
        Instanced = After,
        Pre = Before,
        Post = After,
        PreOperation = Before,
        PostOperation = After,
        BeforeAction = Before,
        AfterSelection = After,
        Insertion = Before,
        Begin = Before,
        SelectBegin = Before,
        RetrieveBefore = MapIdentity,
        RetrieveAfter = After,
        SelectAfter = Leave,
        End = Leave,
        Terminate = Leave,
        Both = MapIdentity
    }
}
