/*
 * Row of a grid template carrying font settings and background and foreground brushes. Each of
 * these values is stored and read through GetMember and SetMember, keyed by the property the
 * lambda names. Every styling member is marked [Property], and the font members are grouped under
 * the Appearance category for property grids. Grid is an ordinary XmlIgnore back reference to the
 * owning GridTemplate. Cloning goes through the protected copy constructor, which adds no state of
 * its own beyond what the base copy does.
 */
using System;
using Framework;
using Inject.Models.Designer.Controls;

namespace Inject.Models.Designer.Template
{
    public class RowTemplate : TemplateComponent<RowTemplate>
    {
        /// <summary>
        /// XmlIgnore leaves FontFamily out of XML serialization, unlike FontSize, FontStretch,
        /// FontStyle and FontWeight.
        /// </summary>
        [Property]
        [System.ComponentModel.Category("Appearance")]
        [System.Xml.Serialization.XmlIgnore]
        public System.Windows.Media.FontFamily FontFamily
        {
            // The getter and setter share one member store through GetMember and SetMember, not a
            // backing field declared in this class.
            get { return GetMember(() => FontFamily); }
            set { SetMember(() => FontFamily, value); }
        }

        [System.ComponentModel.Category("Appearance"), Property]
        public Double FontSize
        {
            get { return GetMember(() => FontSize); }
            set { SetMember(() => FontSize, value); }
        }

        [Property, System.ComponentModel.Category("Appearance")]
        public System.Windows.FontStretch FontStretch
        {
            get { return GetMember(() => FontStretch); }
            set { SetMember(() => FontStretch, value); }
        }

        [Property, System.ComponentModel.Category("Appearance")]
        public System.Windows.FontStyle FontStyle
        {
            get { return GetMember(() => FontStyle); }
            set { SetMember(() => FontStyle, value); }
        }

        [Property, System.ComponentModel.Category("Appearance")]
        public System.Windows.FontWeight FontWeight
        {
            get { return GetMember(() => FontWeight); }
            set { SetMember(() => FontWeight, value); }
        }

        /// <summary>
        /// The ComponentModel Editor attribute points design-time editing of this brush at
        /// BrushEditorLocator; Foreground uses the same editor.
        /// </summary>
        [Property]
        [System.ComponentModel.Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
        public Brush Background
        {
            get { return GetMember(() => Background); }
            set { SetMember(() => Background, value); }
        }

        [Property]
        [System.ComponentModel.Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
        public Brush Foreground
        {
            get { return GetMember(() => Foreground); }
            set { SetMember(() => Foreground, value); }
        }

        /// <summary>
        /// Gets or sets the grid template that contains this row
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GridTemplate Grid { get; set; }

        #region ICloneable Members

        /// <summary>
        /// Reached through DoClone; the empty body means all copying is done by the base
        /// constructor.
        /// </summary>
        protected RowTemplate(RowTemplate original)
            : base(original)
        {

        }

        public RowTemplate() { }

        /// <summary>
        /// Gives the base cloning machinery a RowTemplate built by the copy constructor.
        /// </summary>
        protected override RowTemplate DoClone()
        {
            return new RowTemplate(this);
        }
        #endregion
    }


}
