using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Inject.Models.Designer
{
    /// <summary>
    /// Component properties by name, written to and read from XML one property at a time.
    /// </summary>
    public interface IComponentPropertyDictionary : IDictionary<string, IComponentProperty>, IXmlSerializable
    {
        IComponentProperty ReadProperty(XmlReader reader);

        void WriteProperty(XmlWriter writer, IComponentProperty property);
    }
}
