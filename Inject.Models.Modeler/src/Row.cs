using Inject.Models.Modeler;
using System.Xml.Serialization;

namespace Inject.Models.Modeler
{

    /// <summary>
    /// XmlInclude lets derived rows serialize through a Row-typed member.
    /// </summary>
    [XmlInclude(typeof(Break))]
    [XmlInclude(typeof(Variable))]
    [XmlInclude(typeof(Section))]
    public class Row : Value<Row>
    {
        readonly RangeCollection _Ranges;

        public Row()
        {
            _Ranges = new RangeCollection(this);
        }

        protected Row(Row original) : base(original)
        {
            Level = original.Level;
            _Ranges = new RangeCollection(this, original.Ranges);
        }

        [Stereotype]
        public virtual RowType RowType
        {
            get { return RowType.Undefined; }
        }

        public override ValueType ValueType
        {
            get { return ValueType.Variable; }
        }

        [Stereotype]
        public int Level { get; set; }

        public RangeCollection Ranges { get { return _Ranges; } }

        [XmlIgnore]
        public Table Table { get; set; }

        /// <summary>
        /// Needs Table set; the target index is not checked, so call CanMove first.
        /// </summary>
        public void Move(int increment)
        {
            RowCollection rows = Table.Rows;
            int rowIndex       = rows.IndexOf(this);
           
            rows.Move(rowIndex, rowIndex + increment);
        }

        /// <summary>
        /// True while the target index stays within 0..Count-1.
        /// </summary>
        public bool CanMove(int increment)
        {
            RowCollection rows = Table.Rows;
            
            if (increment < 0)
            {
                int index = rows.IndexOf(this) + increment;

                return index >= 0;
            }
            else
            {
                int index = rows.IndexOf(this) + increment;

                return index < rows.Count;            
            }
        }

        protected override Row DoClone()
        {
            return new Row(this);
        }
    }
}
