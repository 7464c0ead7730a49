namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a data definition for accessing and manipulating data.
    /// </summary>
    public interface IDataDefinition : IProviderService, ILoggable
    {
        /// <summary>
        /// Determines if this data definition can create a data store.
        /// </summary>
        bool CanCreate { get; }

        /// <summary>
        /// Determines if this data definition can drop a data store.
        /// </summary>
        bool CanDrop { get; }

        /// <summary>
        /// Creates the data source on the data server.
        /// </summary>
        void Create();

        /// <summary>
        /// Drops the data source from the data server.
        /// </summary>
        void Drop();
    }
}
