/*
 * Describes a data connection: host, credentials, timeouts, security options, key values, user
 * definitions and attached data sources, with the password kept in protected form for
 * serialization. The XmlInclude attributes let XmlSerializer write and read the file, auth and
 * OAuth2 subclasses through this base type. Provider is not serialized; a provider's
 * ConnectionCollection sets it when it takes the connection in. ConnectionExtensions asks the
 * provider's connection service about filtering, multi-table and availability support, and answers
 * false when the connection or its provider is missing or the provider is unavailable.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using Framework.Application.Data;
using Framework.Collections;
using Framework.Encryption;

namespace Inject.Models.Runtime
{
    [XmlInclude(typeof(FileConnection))]
    [XmlInclude(typeof(AuthConnection))]
    [XmlInclude(typeof(OAuth2Connection))]
    public class Connection : DataElement<Connection>, IConnection
    {
        private readonly StringKeyValueCollection<object> _Keys;
        private readonly UserDefinitionCollection _Definitions;
        private readonly DataSourceCollection _Sources;

        public string HostName { get; set; }

        public string UserName { get; set; }

        public string Language { get; set; }

        public int ConnectTimeOut { get; set; }

        public int CommandTimeOut { get; set; }

        public int SessionTimeOut { get; set; }

        public bool IntegratedSecurity { get; set; }

        /// <summary>
        /// Serialized under the element name Password but holds the protected text; the Password
        /// property below is the clear view and is ignored by the serializer.
        /// </summary>
        [XmlElement("Password")]
        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string Password
        {
            // Every read unprotects and every write protects again, using the static entropy array
            // and the current-user scope; both directions must use the same pair.
            get { return new PasswordProtection().Unprotect(EncryptedPassword, entropy, DataProtectionScope.CurrentUser); }
            set { EncryptedPassword = new PasswordProtection().Protect(value, entropy, DataProtectionScope.CurrentUser); }
        }

        public IdentityPolicy IdentityPolicy { get; set; }
        
        public StringKeyValueCollection<object> Keys
        {
            get { return _Keys; }
        }

        public UserDefinitionCollection Definitions
        {
            get { return _Definitions; }
        }
        
        /// <summary>
        /// Sources and Provider are left out of serialization.
        /// </summary>
        [XmlIgnore]
        public DataSourceCollection Sources
        {
            get { return _Sources; }
        }

        [XmlIgnore]
        public Provider Provider { get; set; }

        /// <summary>
        /// The password passes through the Password property, so the copy stores a value freshly
        /// protected from the clear text. The copy points at the same Provider without being added
        /// to that provider's Connections. It gets new Sources, Keys and Definitions collections
        /// built from the original's.
        /// </summary>
        protected Connection(Connection original)
            : base(original)
        {
            Provider = original.Provider;
            HostName = original.HostName;
            UserName = original.UserName;
            Password = original.Password;
            Language = original.Language;
            ConnectTimeOut = original.ConnectTimeOut;
            CommandTimeOut = original.CommandTimeOut;
            SessionTimeOut = original.SessionTimeOut;
            IdentityPolicy = original.IdentityPolicy;
            IntegratedSecurity = original.IntegratedSecurity;
            _Sources = new DataSourceCollection(this, original.Sources);
            _Keys = new StringKeyValueCollection<object>(original.Keys);
            _Definitions = new UserDefinitionCollection(this, original.Definitions);
        }

        public Connection()
        {
            _Sources = new DataSourceCollection(this);
            _Keys = new StringKeyValueCollection<object>();
            _Definitions = new UserDefinitionCollection(this);
        }

        /// <summary>
        /// Sets the data source's back-reference to this connection; FileConnection extends this to
        /// keep the source as well.
        /// </summary>
        public virtual void Add(DataSource dataSource)
        {
            dataSource.Connection = this;
        }

        public IProvider GetProvider()
        {
            return Provider;
        }

        /// <summary>
        /// A null entry yields default(TValue); any other value is cast directly, so it must
        /// already be a TValue or the cast throws InvalidCastException.
        /// </summary>
        public TValue GetKey<TValue>(string key)
        {
            var value = Keys[key];
            return value == null ? default(TValue) : (TValue)value;
        }

        protected override Connection DoClone()
        {
            return new Connection(this);
        }

        private static readonly byte[] entropy = { 0, 0, 0, 0 };
    }

    public static class ConnectionExtensions
    {
        /// <summary>
        /// Each of these three checks creates a fresh IConnectionService from the provider's
        /// ServiceFactory on every call, and only after the provider reports itself available.
        /// </summary>
        public static bool CanFilter(this Connection connection)
        {
            if (connection != null && connection.Provider != null)
            {
                var provider = connection.Provider;

                if (provider.IsAvailable())
                {
                    return connection.Provider.ServiceFactory.Create<IConnectionService>().CanFilter;
                }
            }

            return false;
        }

        public static bool MultiTable(this Connection connection)
        {
            if (connection != null && connection.Provider != null)
            {
                var provider = connection.Provider;

                if (provider.IsAvailable())
                {
                    return connection.Provider.ServiceFactory.Create<IConnectionService>().MultiTable;
                }
            }

            return false;
        }

        public static bool IsAvailable(this Connection connection)
        {
            if (connection != null && connection.Provider != null)
            {
                var provider = connection.Provider;

                if (provider.IsAvailable())
                {
                    return connection.Provider.ServiceFactory.Create<IConnectionService>().IsAvailable(connection);
                }
            }

            return false;
        }
    }
}
