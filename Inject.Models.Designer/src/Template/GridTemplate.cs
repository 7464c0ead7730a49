using System;
using Inject.Models.Designer.Controls;
namespace Inject.Models.Designer.Template
{
    /// <summary>
    /// Template for a panel that arranges its children into a grid of columns and rows.
    /// </summary>
    public class GridTemplate : ControlTemplate, ITemplateComponent<GridTemplate>, Framework.ICloneable<GridTemplate>
    {
        // Collection of columns for the grid
        private readonly ColumnTemplateCollection _Columns;
        // Collection of rows for the grid
        private readonly RowTemplateCollection _Rows;

        /// <summary>
        /// Gets the collection of columns for the grid
        /// </summary>
        public ColumnTemplateCollection Columns { get { return _Columns; } }
        /// <summary>
        /// Gets the collection of rows for the grid
        /// </summary>
        public RowTemplateCollection Rows { get { return _Rows; } }

        public GridTemplate() 
        {
            _Columns = new ColumnTemplateCollection(this);
            _Rows = new RowTemplateCollection(this);
        }

        /// <summary>
        /// Columns and rows are rebuilt with this grid as parent, so the clone does not share row
        /// or column objects with the original.
        /// </summary>
        public GridTemplate(GridTemplate original) : base(original) 
        {
            _Columns = new ColumnTemplateCollection(this, original.Columns);
            _Rows = new RowTemplateCollection(this, original.Rows);
        }

        #region ICloneable Members
        
        /// <summary>
        /// The typed Clone and DoClone both build through the copy constructor, so the two return
        /// equal copies.
        /// </summary>
        public new GridTemplate Clone()
        {
            return new GridTemplate(this);
        }

        protected override ControlTemplate DoClone()
        {
            return new GridTemplate(this);
        }
        #endregion
    }
}
