namespace Framework.Application.Data
{
    /// <summary>
    /// Represents a connection secured by OAuth 2.
    /// </summary>
    public interface IOAuth2Connection : IAuthConnection
    {
        /// <summary>
        /// Gets or sets redirect URI.
        /// </summary>
        string RedirectUri { get; set; }

        /// <summary>
        /// Gets or sets the refresh token for a secure connection.
        /// </summary>
        string RefreshToken { get; set; }
    }
}
