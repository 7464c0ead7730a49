/*
 * Pairs a schema and entity name with a DataFilter, and clones the filter along with the entity so
 * that copies do not share it.
 */
using System.Xml.Serialization;
using Framework;
using Framework.Collections;

namespace Inject.Models.Runtime
{
    public class DataEntityFilter : ICloneable<DataEntityFilter>
    {
        public string Schema { get; set; }

        public string Entity { get; set; }

        public DataFilter Filter { get; set; }

        protected DataEntityFilter(DataEntityFilter original)
        {
            Schema = original.Schema;
            Entity = original.Entity;
            // Requires a non-null Filter on the original, which the default constructor provides.
            Filter = original.Filter.Clone();
        }

        public DataEntityFilter()
        {
            Filter = new DataFilter();
        }

        public DataEntityFilter Clone()
        {
            return new DataEntityFilter(this);
        }
    }
}
