using System.Collections.Generic;
using Framework;
using Framework.Application;
using Framework.Application.Infrastructure;

namespace Inject.Models.Runtime
{
    public class DataSourceMappingCollection : ElementCollection<DataMapping, DataSourceMapping>
    {
        #region Construction
        public DataSourceMappingCollection(DataMapping parent)
            : base(parent) { }

        public DataSourceMappingCollection(DataMapping parent, DataSourceMappingCollection original)
            : base(parent, original) { }
        #endregion

        //------------------------------------------------------------
        // Implementation
        //------------------------------------------------------------
        protected override void InsertItem(DataMapping parent, DataSourceMapping item)
        {
            // Detaches the item from any previous mapping first, so a source mapping belongs to
            // one mapping at a time.
            if (item.Mapping != null)
                item.Mapping.Sources.Remove(item);

            // Sets the back-reference that Connection lookups depend on.
            item.Mapping = parent;
        }

    }


}
