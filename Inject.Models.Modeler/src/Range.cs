/*
 * A span within a Row from LBound to UBound, with a range type and its own Cell. Name is computed
 * from the row's name and the bounds rather than stored. Cloning copies the cell, type and bounds
 * but leaves Row for RangeCollection to assign.
 */
using System;
using System.Xml.Serialization;
using Framework;

namespace Inject.Models.Modeler
{
    public class Range : ModelElement<Range>
    {
        public Cell         Cell        { get; set; }
        public RangeType    RangeType   { get; set; }

        public int          LBound      { get; set; }
        public int          UBound      { get; set; }

        public override string Name
        { 
            get 
            {
                if ( Row == null ) {
                    return String.Empty;
                }

                // A span shows both bounds, with Int32.MaxValue shown as End: row Total with
                // bounds 2 and MaxValue gives Total[2..End], and with 2 and 5 gives Total[2..5].
                // When UBound is not above LBound, only LBound shows, as in Total[3].
                if ( UBound > LBound ) {
                    return String.Format("{0}[{1}..{2}]", Row.Name, LBound, (UBound == Int32.MaxValue ? "End" :UBound.ToString()));
                }

                return String.Format("{0}[{1}]", Row.Name, LBound);
            }
        }

        [XmlIgnore]
        public Row          Row         { get; set; }

        #region Constructors

        public Range()
        {
            Cell = new Cell();
        }

        protected Range(Range range) : base(range)
        {
            Cell      = range.Cell.Clone() as Cell;
            RangeType = range.RangeType;
            LBound    = range.LBound;
            UBound    = range.UBound;
        }

        #endregion

        #region ICloneable Members

        protected override Range DoClone()
        {
            return new Range(this);
        }

        #endregion
    }
}
