/*
 * Ranges owned by a Row. Inserting a range whose cell is not yet linked to it points the cell and
 * the cell's formula back at it and builds the formula. The range is then moved from any previous
 * row to this one.
 */
using System;
using System.Xml.Serialization;
using Framework;
using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class RangeCollection : ElementCollection<Row, Range>
    {
        public RangeCollection(Row parent)
            : base (parent)
        {
        }

        public RangeCollection(Row parent, RangeCollection original)
            : base (parent, original)
        {
        }
        
        protected override void InsertItem(Row parent, Range item)
        {
            if (item != null && item.Cell.Range != item) {
                item.Cell.Range = item;
                item.Cell.Formula.Cell = item.Cell;
                item.Cell.Formula.Build();
            }
            
            if (item.Row != null)
                item.Row.Ranges.Remove (item);

            item.Row = parent;
        }
    }
}
