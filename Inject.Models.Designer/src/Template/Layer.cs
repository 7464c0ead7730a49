using System.Xml.Serialization;

namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Layer node whose parent link is left out of XML so the tree does not serialize in a cycle.
    /// </summary>
    public class Layer
    {
        /// <summary>
        /// Gets or sets the parent layer of this one
        /// </summary>
        [XmlIgnore()]
        public Layer Parent { get; set; }
    }
}
