using System.Xml.Serialization;

namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Root control of a template's content tree.
    /// </summary>
    public class ContentTemplate : ControlTemplate
    {
        /// <summary>
        /// Gets or sets the template that holds this content
        /// </summary>
        [XmlIgnore]
        public Template Template { get; set; }

        public ContentTemplate() { }

        public ContentTemplate(ContentTemplate original) : base(original) { }

        protected override ControlTemplate DoClone()
        {
            return new ContentTemplate(this);
        }
    }
}
