using System.ComponentModel;
using System.Windows;

namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Base of the template parts: identifier, size and alignment, kept as component properties.
    /// </summary>
    public abstract class TemplateComponent<T> : ComponentDescriptor<T>, ITemplateComponent<T> where T : ITemplateComponent
    {
        protected TemplateComponent(TemplateComponent<T> original) : base(original) { }

        protected TemplateComponent() { }

        /// <summary>
        /// NaN sizes and Stretch alignment let the control fill its container, as for styles.
        /// </summary>
        protected override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Height = double.NaN;
            Width = double.NaN;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;
        }

        [Property, Category("Common")]
        public string Identifier
        {
            get { return GetMember(() => Identifier); }
            set { SetMember(() => Identifier, value); }
        }

        [Property, Category("Layout")]
        public double Height
        {
            get { return GetMember(() => Height); }
            set { SetMember(() => Height, value); }
        }

        [Property, Category("Layout")]
        public double Width
        {
            get { return GetMember(() => Width); }
            set { SetMember(() => Width, value); }
        }

        [Property, Category("Layout")]
        public HorizontalAlignment HorizontalAlignment
        {
            get { return GetMember(() => HorizontalAlignment); }
            set { SetMember(() => HorizontalAlignment, value); }
        }

        [Property, Category("Layout")]
        public VerticalAlignment VerticalAlignment
        {
            get { return GetMember(() => VerticalAlignment); }
            set { SetMember(() => VerticalAlignment, value); }
        }
    }
}
