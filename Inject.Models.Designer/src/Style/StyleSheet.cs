using System;
using Framework;
using System.Xml.Serialization;

namespace Inject.Models.Designer.Style
{
    /// <summary>
    /// Style sheet that owns its control styles, and its parent theme is not written to XML.
    /// </summary>
    public class StyleSheet : ThemeComponent<StyleSheet>
    {
        private readonly ControlStyleCollection _Controls;

        /// <summary>
        /// Gets the controls in the file
        /// </summary>
        public ControlStyleCollection Controls { get { return _Controls; } }

        /// <summary>
        /// Gets or sets the parent theme
        /// </summary>
        [XmlIgnore]
        public Theme Theme { get; set; }

        /// <summary>
        /// Gets or sets whether the document is in design mode
        /// </summary>
        [XmlIgnore]
        public bool DesignMode { get; set; }

        #region ICloneable Members

        protected StyleSheet(StyleSheet original)
            : base(original) 
        {
            // The control styles are copied with this sheet as parent, and Theme and DesignMode
            // are not copied.
            _Controls = new ControlStyleCollection(this, original.Controls);
        }

        public StyleSheet()
        {
            _Controls = new ControlStyleCollection(this);
        }

        protected override StyleSheet DoClone()
        {
            return new StyleSheet(this);
        }
        #endregion
    }
}
