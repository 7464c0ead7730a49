namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a generic connection.
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// Returns the provider that serves this connection.
        /// </summary>
        IProvider GetProvider();

        /// <summary>
        /// Gets or sets the name of this connection.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets or sets the host name of a remote host or file path.
        /// </summary>
        string HostName { get; set; }
        /// <summary>
        /// Gets or sets the user name.
        /// </summary>
        string UserName { get; set; }
        /// <summary>
        /// Gets or sets the user name's password.
        /// </summary>
        string Password { get; set; }
        /// <summary>
        /// Gets the identity policy of this connection.
        /// </summary>
        IdentityPolicy IdentityPolicy { get; }
        /// <summary>
        /// Gets or sets the language of the connection.
        /// </summary>
        string Language { get; set; }
        /// <summary>
        /// Gets or sets the integrated security which
        /// means using the current users account.
        /// </summary>
        bool IntegratedSecurity { get; set; }
        /// <summary>
        /// Gets or sets the connect timeout in seconds.
        /// </summary>
        int ConnectTimeOut { get; set; }
        /// <summary>
        /// Gets or sets the command timeout in seconds.
        /// </summary>
        int CommandTimeOut { get; set; }
        /// <summary>
        /// Gets or sets the session timeout in seconds.
        /// </summary>
        int SessionTimeOut { get; set; }

        /// <summary>
        /// Reads a typed setting of the connection by its key name.
        /// </summary>
        TValue GetKey<TValue>(string key);
    }
}
