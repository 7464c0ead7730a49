/*
 * A definition element attached to a connection; the XmlInclude lets the entity subclass be
 * serialized through this type. Connection is neither serialized nor set by the copy constructor,
 * so the owning collection assigns it.
 */
using System.Xml.Serialization;

using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    [XmlInclude(typeof (UserDefinitionEntity))]
    public class UserDefinition : Element<UserDefinition>
    {
        [XmlIgnore]
        public Connection Connection { get; set; }

        public UserDefinition()
        {
        }

        public UserDefinition(UserDefinition original)
            : base(original)
        {
        }

        protected override UserDefinition DoClone()
        {
            return new UserDefinition(this);
        }
    }
}
