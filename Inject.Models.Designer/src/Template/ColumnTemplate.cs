using System.Xml.Serialization;

namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Column of a grid template.
    /// </summary>
    public class ColumnTemplate : TemplateComponent<ColumnTemplate>
    {
        /// <summary>
        /// Gets or sets the grid template that contains this column
        /// </summary>
        [XmlIgnore]
        public GridTemplate Grid { get; set; }

        protected ColumnTemplate(ColumnTemplate original) : base(original) { }

        public ColumnTemplate() { }

        protected override ColumnTemplate DoClone()
        {
            return new ColumnTemplate(this);
        }
    }

    /// <summary>
    /// Columns of a grid template, and each one belongs to at most one grid.
    /// </summary>
    public class ColumnTemplateCollection : ElementCollection<GridTemplate, ColumnTemplate>
    {
        public ColumnTemplateCollection(GridTemplate parent)
            : base(parent) { }

        public ColumnTemplateCollection(GridTemplate parent, ColumnTemplateCollection original)
            : base(parent, original) { }

        protected override void InsertItem(GridTemplate parent, ColumnTemplate item)
        {
            if (item.Grid != null)
                item.Grid.Columns.Remove(item);

            item.Grid = parent;
        }
    }
}
