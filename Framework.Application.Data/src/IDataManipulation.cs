namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a data definition for accessing and manipulating data.
    /// </summary>
    public interface IDataManipulation : IProviderService, ILoggable
    {
        /// <summary>
        /// Determines if this data definition can delete a data store.
        /// </summary>
        bool CanDelete { get; }

        /// <summary>
        /// Deletes all data on the data server.
        /// </summary>
        void Delete();
    }
}
