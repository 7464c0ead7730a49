using Framework;
using Framework.Application;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  public class DataSourceCollection : ElementCollection<Connection, DataSource>, IDataSourceCollection
  {
    //--------------------------------------------------------------------
    // Construction
    //--------------------------------------------------------------------
    public DataSourceCollection(Connection parent)
      : base(parent) { }

    public DataSourceCollection(Connection parent, DataSourceCollection original)
      : base(parent, original) { }

    //--------------------------------------------------------------------
    // Implementation
    //--------------------------------------------------------------------
    protected override void InsertItem(Connection parent, DataSource item)
    { item.Connection = parent; }

  }
}
