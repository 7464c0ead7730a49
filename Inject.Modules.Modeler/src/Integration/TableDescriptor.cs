using System.ComponentModel;
using Inject.Models.Modeler;
namespace Inject.Modules.Modeler.Integration
{
    /// <summary>
    /// Property-sheet descriptor shown as "Table" for a classifier's table.
    /// </summary>
    [DisplayName("Table")]
    public class TableDescriptor:ModelElementDescriptor<Table>
    {
        public TableDescriptor(Table table):base(table)
        {

        }
    }
}
