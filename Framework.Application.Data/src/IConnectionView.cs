namespace Framework.Application.Data
{
    using Framework.Application.Infrastructure;

    /// <summary>
    /// Represents a view to edit the host information of a connection.
    /// </summary>
    public interface IConnectionView : IProviderService, ILoggable
    {
        /// <summary>
        /// The connection that the view edits.
        /// </summary>
        IConnection Connection { get; }
        
        /// <summary>
        /// Shows the GUI.
        /// </summary>
        bool Show();
    }
}
