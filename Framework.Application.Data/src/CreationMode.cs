namespace Framework.Application.Data
{
    /// <summary>
    /// Specifies how a file will be created or opened.
    /// </summary>
    public enum CreationMode
    {
        /// <summary>
        /// Lets the System choose, e.g. open or create an entity.
        /// </summary>
        Auto = 0,
        /// <summary>
        /// Lets the User choose, e.g. to open or create an entity.
        /// </summary>
        User = 1
    }
}
