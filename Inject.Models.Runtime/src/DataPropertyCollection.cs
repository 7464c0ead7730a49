using Framework;
using Framework.Application;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  public class DataPropertyCollection : ElementCollection<DataEntity, DataProperty>, IDataPropertyCollection
  {
    #region Construction
    public DataPropertyCollection(DataEntity parent)
      : base(parent) { }

    public DataPropertyCollection(DataEntity parent, DataPropertyCollection original)
      : base(parent, original) { }
    #endregion

    //--------------------------------------------------
    // Implementation
    //--------------------------------------------------
    protected override void InsertItem(DataEntity parent, DataProperty item)
    { item.Entity = parent; }

  }
}
