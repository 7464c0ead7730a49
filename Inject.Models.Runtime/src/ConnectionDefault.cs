/*
 * Snapshot of a connection's host, user name, password, security flag and key values, attached to
 * a data source mapping as its defaults.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Framework.Application.Data;
using Framework.Collections;
using Framework.Encryption;

namespace Inject.Models.Runtime
{
    public class ConnectionDefault : MappingElement<ConnectionDefault>
    {
        private readonly List<KeyValue<string, object>> _Keys; 

        public string HostName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        [XmlIgnore]
        public DataSourceMapping Source { get; set; }

        public bool IntegratedSecurity { get; set; }

        public List<KeyValue<string, object>> Keys
        {
            get { return _Keys; }
        }

        /// <summary>
        /// Source is not copied, so the clone's Source starts null.
        /// </summary>
        protected ConnectionDefault(ConnectionDefault original)
            : base(original)
        {
            HostName = original.HostName;
            UserName = original.UserName;
            Password = original.Password;
            IntegratedSecurity = original.IntegratedSecurity;
            _Keys = new List<KeyValue<string, object>>(original.Keys);
        }

        /// <summary>
        /// Password receives the connection's EncryptedPassword unchanged, so this class holds the
        /// protected text and does no protecting itself. Keys copies the connection's key entries
        /// into a new list, which requires the key collection to enumerate KeyValue&lt;string,
        /// object&gt; items.
        /// </summary>
        public ConnectionDefault(Connection connection)
        {
            HostName = connection.HostName;
            UserName = connection.UserName;
            Password = connection.EncryptedPassword;
            IntegratedSecurity = connection.IntegratedSecurity;
            _Keys = new List<KeyValue<string, object>>(connection.Keys);
        }

        public ConnectionDefault()
        {
            _Keys = new List<KeyValue<string, object>>();
        }

        protected override ConnectionDefault DoClone()
        {
            return new ConnectionDefault(this);
        }
    }
}
