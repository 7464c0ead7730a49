/*
 * Rows owned by a Table. Inserting a row removes it from any table it belonged to and then points
 * its Table at the new owner.
 */
using System.Xml.Serialization;
using Framework;
using Framework.Collections;

namespace Inject.Models.Modeler
{
    public class RowCollection : ElementCollection<Table, Row>
    {
        public RowCollection(Table parent)
            : base (parent)
        {
        }

        public RowCollection(Table parent, RowCollection original)
            : base (parent, original)
        {
        }
        
        protected override void InsertItem(Table parent, Row item)
        {
            
            if (item.Table != null)
                item.Table.Rows.Remove (item);

            item.Table = parent;
        }
    }
}
