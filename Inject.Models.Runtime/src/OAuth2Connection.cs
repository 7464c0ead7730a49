/*
 * A connection for OAuth 2 that stores a redirect URI plus access and refresh tokens. Both tokens
 * are serialized only in protected form, under the element names AccessToken and RefreshToken,
 * while their clear properties are ignored by the serializer.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using Framework.Application.Data;
using Framework.Encryption;

namespace Inject.Models.Runtime
{
    public class OAuth2Connection : Connection, IOAuth2Connection
    {
        public string RedirectUri { get; set; }

        [XmlElement("AccessToken")]
        public string EncryptedAccessToken { get; set; }

        [XmlIgnore]
        public string AccessToken
        {
            // Each read unprotects the stored text and each write protects the new value, using
            // the class's entropy array and the current-user scope.
            get { return new PasswordProtection().Unprotect(EncryptedAccessToken, entropy, DataProtectionScope.CurrentUser); }
            set { EncryptedAccessToken = new PasswordProtection().Protect(value, entropy, DataProtectionScope.CurrentUser); }
        }

        [XmlElement("RefreshToken")]
        public string EncryptedRefreshToken { get; set; }

        [XmlIgnore]
        public string RefreshToken
        {
            // Works like the access token, with its own stored field, so the two tokens are
            // protected independently.
            get { return new PasswordProtection().Unprotect(EncryptedRefreshToken, entropy, DataProtectionScope.CurrentUser); }
            set { EncryptedRefreshToken = new PasswordProtection().Protect(value, entropy, DataProtectionScope.CurrentUser); }
        }
        
        /// <summary>
        /// Both tokens go through their clear properties, so the copy holds values freshly
        /// protected from the original's clear text; the base copy handles the password the same
        /// way.
        /// </summary>
        protected OAuth2Connection(OAuth2Connection original)
            : base(original)
        {
            RedirectUri = original.RedirectUri;
            AccessToken = original.AccessToken;
            RefreshToken = original.RefreshToken;
        }

        public OAuth2Connection()
        { }

        protected override Connection DoClone()
        {
            return new OAuth2Connection(this);
        }

        private static readonly byte[] entropy = { 0, 0, 0, 0 };
    }
}
