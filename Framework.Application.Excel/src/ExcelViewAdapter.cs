/*
 * Builds a DataView preview of an entity's sheet, filling a table from OpenXmlReader rows into
 * columns named after the entity's properties.
 */
using System.Data;
using Framework.Application.Data;

namespace Framework.Application.Excel
{
    public class ExcelViewAdapter: DataViewAdapter
    {
        public ExcelViewAdapter(IDataEntity entity):
            base(entity)
        {
        }

        public override DataView Select(int start, int limit)
        {
            var table = this.Create(Entity);
            using (var reader = new OpenXmlReader(Entity))
            {
                var enumerator = reader.GetEnumerator();

                // Reads from the first data row and stops after limit rows or at the end of the
                // sheet, so a limit of 0 gives an empty view.
                for (int i = 0; i < limit && enumerator.MoveNext(); i++ )
                {
                    var row = table.NewRow();
                    table.Rows.Add(row);

                    var dataFields = new DataFieldCollection(Entity);
                    foreach (var property in Entity.GetProperties())
                    {
                        row[property.Name] = dataFields[property.Ordinal].Convert(enumerator.Current[property.Ordinal]);
                    }
                }
                return table.AsDataView();
            }
        }
    }
}
