using System.Xml.Serialization;

namespace Inject.Models.Modeler
{
    /// <summary>
    /// Formula whose model is reached through its cell, range, row, table and classifier; any
    /// missing link throws.
    /// </summary>
    public class CellFormula : Formula
    {
        [XmlIgnore]
        public Cell Cell { get; set; }

        [XmlIgnore]
        public override Model Model { get { return Cell.Range.Row.Table.Classifier.Model; } }

        public CellFormula():base()
        {

        }

        private CellFormula(CellFormula formula) : base(formula)
        {
          
        }

         protected override Formula DoClone()
        {
            return new CellFormula(this);
        }
    }
}
