namespace Inject.Models.Designer.Style
{
    /// <summary>
    /// Style sheets owned by a theme, and each one belongs to at most one theme.
    /// </summary>
    public class StyleSheetCollection : ElementCollection<Theme, StyleSheet>
    {
        public StyleSheetCollection(Theme parent)
            : base(parent) { }

        public StyleSheetCollection(Theme parent, StyleSheetCollection original)
            : base(parent, original) { }

        protected override void InsertItem(Theme parent, StyleSheet item)
        {
            if (item.Theme != null)
                item.Theme.Styles.Remove(item);

            item.Theme = parent;
        }
    }
}
