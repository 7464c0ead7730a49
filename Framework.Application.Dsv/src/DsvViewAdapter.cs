using System.Data;
using Framework.Application.Data;

namespace Framework.Application.Dsv
{
    public class DsvViewAdapter : DataViewAdapter
    {
        public DsvViewAdapter(IDataEntity entity)
            : base(entity)
        {
        }

        /// <summary>
        /// Reads at most limit rows from the start of the file.
        /// </summary>
        public override DataView Select(int start, int limit)
        {
            var table = Create(Entity);
            var fields = new DataFieldCollection(Entity);

            using (var reader = new DsvReader(Entity))
            {
                var iterator = reader.GetEnumerator();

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
