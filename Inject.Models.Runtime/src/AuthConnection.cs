/*
 * A connection that also carries an access token, which is stored and serialized only in its
 * protected form while the clear token is computed on each access. Cloning reads the original's
 * clear token and protects it again for the copy.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using Framework.Application.Data;
using Framework.Encryption;

namespace Inject.Models.Runtime
{
    public class AuthConnection : Connection, IAuthConnection
    {
        [XmlElement("AccessToken")]
        public string EncryptedAccessToken { get; set; }

        [XmlIgnore]
        public string AccessToken
        {
            // Get and set must use the same entropy array and current-user scope, or stored tokens
            // cannot be read back.
            get { return new PasswordProtection().Unprotect(EncryptedAccessToken, entropy, DataProtectionScope.CurrentUser); }
            set { EncryptedAccessToken = new PasswordProtection().Protect(value, entropy, DataProtectionScope.CurrentUser); }
        }

        protected AuthConnection(AuthConnection original)
            : base(original)
        {
            AccessToken = original.AccessToken;
        }

        public AuthConnection()
        { }

        protected override Connection DoClone()
        {
            return new AuthConnection(this);
        }

        private static readonly byte[] entropy = { 0, 0, 0, 0 };
    }
}
