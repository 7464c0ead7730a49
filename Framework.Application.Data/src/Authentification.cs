namespace Framework.Application.Data
{
    using System.Xml.Serialization;

    /// <summary>
    /// Represents supported Authentification of HTTP protocol.
    /// </summary>
    public enum Authentification
    {
        /// <summary>
        /// Underlying values are 0 to 3 in declaration order.
        /// </summary>
        None,
        Http,
        Oauth1,
        Oauth2
    }
}
