using System;
using Framework;
namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Theme-level template wrapping a content tree, and its parent theme and design flag are not
    /// written to XML.
    /// </summary>
    public class Template : ThemeComponent<Template>
    {
        public ContentTemplate Content { get; set; }

        /// <summary>
        /// Gets or sets the parent theme
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Theme Theme { get; set; }

        /// <summary>
        /// Gets or sets whether the document is in design mode
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool DesignMode { get; set; }

        #region ICloneable Members

        protected Template(Template original) : base(original)
        {
            // The clone gets its own copy of the content tree.
            Content = (ContentTemplate)original.Content?.Clone();
        }

        public Template()
        {
            Content = new ContentTemplate();
        }

        protected override Template DoClone()
        {
            return new Template(this);
        }
        #endregion
    }

}
