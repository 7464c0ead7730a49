using System.ComponentModel;
using System.Xml.Serialization;
using Inject.Models.Designer.Controls;

namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// A control of a template, holding child controls; every kind must be listed for XmlSerializer.
    /// </summary>
    [XmlInclude(typeof(ContentTemplate))]
    [XmlInclude(typeof(LayoutTemplate))]
    [XmlInclude(typeof(GridTemplate))]
    [XmlInclude(typeof(FormTemplate))]
    [XmlInclude(typeof(ListTemplate))]
    [XmlInclude(typeof(TreeTemplate))]
    public abstract class ControlTemplate : TemplateComponent<ControlTemplate>, IControlTemplate
    {
        private readonly ControlTemplateCollection _Controls;

        public ControlTemplateCollection Controls { get { return _Controls; } }

        /// <summary>
        /// Gets or sets the control that contains this one
        /// </summary>
        [XmlIgnore]
        public ControlTemplate Parent { get; set; }

        [Property, Category("Brush")]
        [Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
        public Brush Background
        {
            get { return GetMember(() => Background); }
            set { SetMember(() => Background, value); }
        }

        [Property, Category("Brush")]
        [Editor(typeof(BrushEditorLocator), typeof(BrushEditorLocator))]
        public Brush Foreground
        {
            get { return GetMember(() => Foreground); }
            set { SetMember(() => Foreground, value); }
        }

        protected ControlTemplate()
        {
            _Controls = new ControlTemplateCollection(this);
        }

        protected ControlTemplate(ControlTemplate original) : base(original)
        {
            _Controls = new ControlTemplateCollection(this, original.Controls);
        }
    }
}
