using Framework;
using Framework.Application;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
    public class DataAssociationCollection : ElementCollection<DataEntity, DataAssociation>, IDataAssociationCollection
    {
        #region Construction
        public DataAssociationCollection(DataEntity parent)
          : base(parent) { }

        public DataAssociationCollection(DataEntity parent, DataAssociationCollection original)
          : base(parent, original) { }
        #endregion

        //--------------------------------------------------
        // Implementation
        //--------------------------------------------------
        protected override void InsertItem(DataEntity parent, DataAssociation item)
        {
            // The parent entity becomes the association's source; nothing is removed from any
            // previous owner.
            item.Source = parent;
        }
    }
}
