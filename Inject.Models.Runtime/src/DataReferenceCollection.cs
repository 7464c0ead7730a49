using Framework;
using Framework.Application;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  public class DataReferenceCollection : ElementCollection<DataAssociation, DataReference>, IDataReferenceCollection
  {
    #region Construction
    public DataReferenceCollection(DataAssociation parent)
      : base(parent) { }

    public DataReferenceCollection(DataAssociation parent, DataReferenceCollection original)
      : base(parent, original) { }
    #endregion

    //--------------------------------------------------
    // Implementation
    //--------------------------------------------------
    protected override void InsertItem(DataAssociation parent, DataReference item)
    { item.Association = parent; }

  }
}
