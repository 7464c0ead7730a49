using System;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Table cell holding a formula; the formula keeps a back pointer to its cell.
    /// </summary>
    public class Cell : ICloneable
    {
        public Cell()
        {
            Formula = new CellFormula();
        }

        /// <summary>
        /// The cloned formula is re-pointed at this cell, since CellFormula.Model walks up from
        /// Cell.
        /// </summary>
        private Cell(Cell cell)
        {
            CellType = cell.CellType;
            Default  = cell.Default;
            Formula = cell.Formula.Clone() as CellFormula;
            Formula.Cell = this;
        }

        public CellType CellType { get; set; }

        [XmlElement("Formula")]
        public CellFormula Formula { get; set; }

        public object Default { get; set; }

        [XmlIgnore]
        public bool IsConstant
        {
            // A cell with empty formula text counts as constant whatever its type.
            get { return CellType == CellType.Constant || string.IsNullOrEmpty(Formula.Text); }
        }

        [XmlIgnore]
        public Range Range { get; set; }

        public object Clone()
        {
            return new Cell(this);
        }
    }
}
