/*
 * Builds a DataView preview of a fixed-width file. It reads rows through FixedLengthReader from
 * the top of the file, converts each column with DataFieldCollection, and fills a table whose
 * columns are addressed by property name.
 */
using System.Data;
using Framework.Application.Data;

namespace Framework.Application.FixedLength
{
    public class FixedLengthViewAdapter : DataViewAdapter
    {
        public FixedLengthViewAdapter(IDataEntity entity)
            : base(entity)
        {
        }

        public override DataView Select(int start, int limit)
        {
            var table = Create(Entity);

            var fields = new DataFieldCollection(Entity);

            using (var reader = new FixedLengthReader(Entity))
            {
                var iterator = reader.GetEnumerator();
                
                // Stops at limit rows or at end of file, whichever comes first; a limit of 0
                // yields an empty view.
                for (int i = 0; i < limit && iterator.MoveNext(); i++)
                {
                    var row = table.NewRow();

                    table.Rows.Add(row);

                    foreach (var property in Entity.GetProperties())
                    {
                        row[property.Name] = fields[property.Ordinal].Convert(iterator.Current[property.Ordinal]);
                    }
                }
            }

            return table.AsDataView();
        }
    }
}
