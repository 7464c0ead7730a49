/*
 * Closes the generic mapping trigger over DataSource and DataSourceMapping. DoClone returns this
 * concrete type, so cloning keeps the runtime type.
 */
namespace Inject.Models.Runtime
{
  public class DataSourceMappingTrigger : MappingElementTrigger<DataSource, DataSourceMapping>
  {
    public DataSourceMappingTrigger(ITriggerFactory<DataSource, DataSourceMapping> factory)
      : base(factory)
    {
    }

    public DataSourceMappingTrigger(DataSourceMappingTrigger original)
      : base(original)
    {
    }

    public DataSourceMappingTrigger()
    {
    }
    protected override MappingElementTrigger<DataSource, DataSourceMapping> DoClone()
    {
      return new DataSourceMappingTrigger(this);
    }
  }
}
