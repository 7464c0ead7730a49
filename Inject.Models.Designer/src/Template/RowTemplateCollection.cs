namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Rows of a grid template, and each one belongs to at most one grid.
    /// </summary>
    public class RowTemplateCollection : ElementCollection<GridTemplate, RowTemplate>
    {
        public RowTemplateCollection(GridTemplate parent)
            : base(parent) { }

        public RowTemplateCollection(GridTemplate parent, RowTemplateCollection original)
            : base(parent, original) { }

        protected override void InsertItem(GridTemplate parent, RowTemplate item)
        {
            if (item.Grid != null)
                item.Grid.Rows.Remove(item);

            item.Grid = parent;
        }
    }
}
