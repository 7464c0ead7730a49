using System.Linq;
using Framework;
using Framework.Application;
using Framework.Application.Data;
using Framework.Application.Infrastructure;

namespace Inject.Models.Runtime
{
    public class DataEntityCollection : ElementCollection<DataSource, DataEntity>, IDataEntityCollection
    {
        #region Construction
        public DataEntityCollection(DataSource parent)
            : base(parent) { }

        public DataEntityCollection(DataSource parent, DataEntityCollection original)
            : base(parent, original) { }
        #endregion

        //------------------------------------------------------------
        // Implementation
        //------------------------------------------------------------
        protected override void InsertItem(DataSource parent, DataEntity item)
        {
            // Entity's back-reference to its source; set before compositions are resolved.
            item.Source = parent;

            // Composite entities resolve still unset compositions by matching SourceName against
            // entity identifiers already in this source; ones added later stay null, and duplicate
            // identifiers throw.
            if (item is DataCompositeEntity)
                foreach (var composition in (item as DataCompositeEntity).Compositions)
                    if (composition.Source == null)
                        composition.Source =
                          parent.Entities.Where(e => e.Identifier == composition.SourceName).SingleOrDefault();

        }

    }
}
