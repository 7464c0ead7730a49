/*
 * Root of a design, owning a TemplateCollection and a StyleSheetCollection. Each collection is
 * constructed with this theme as its parent, so inserting a template sets that template's Theme to
 * the owning theme. Cloning builds new collections owned by the clone from the original's
 * collections. The clone also copies the private Version string.
 */
using System;
using Framework;
namespace Inject.Models.Designer
{
    public class Theme : ThemeComponent<Theme>
    {
        /// <summary>
        /// Both collections are readonly and created once in each constructor, so the owning theme
        /// of a collection never changes.
        /// </summary>
        private readonly Inject.Models.Designer.Template.TemplateCollection _Templates;
        private readonly Inject.Models.Designer.Style.StyleSheetCollection _Styles;

        /// <summary>
        /// Gets the templates in the file
        /// </summary>
        public Inject.Models.Designer.Template.TemplateCollection Templates { get { return _Templates; } }

        /// <summary>
        /// Gets the styles in the file
        /// </summary>
        public Inject.Models.Designer.Style.StyleSheetCollection Styles { get { return _Styles; } }

        /// <summary>
        /// Gets or sets the file version
        /// </summary>
        private String Version { get; set; }

        public Theme()
        {
            _Templates = new Inject.Models.Designer.Template.TemplateCollection(this);
            _Styles = new Inject.Models.Designer.Style.StyleSheetCollection(this);
        }

        protected Theme(Theme original) : base(original)
        {
            // The clone is passed as parent together with the original collections, so the new
            // collections belong to the copy and not to the original theme.
            _Templates = new Inject.Models.Designer.Template.TemplateCollection(this, original.Templates);
            _Styles = new Inject.Models.Designer.Style.StyleSheetCollection(this, original.Styles);
            // Version is private and set nowhere else in the code shown, so it is carried over
            // only by cloning.
            Version = original.Version;
        }

        protected override Theme DoClone()
        {
            return new Theme(this);
        }
    }
}
