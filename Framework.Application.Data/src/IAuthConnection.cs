namespace Framework.Application.Data
{
    /// <summary>
    /// Represents access authentification supported by a connection.
    /// </summary>
    public interface IAuthConnection : IConnection
    {
        /// <summary>
        /// Gets or sets the access token for a secure connection.
        /// </summary>
        string AccessToken { get; set; }
    }
}
