/*
 * Closes the generic mapping trigger over DataProperty and DataPropertyDefault. The DoClone
 * override returns this concrete type, so copies keep it.
 */
namespace Inject.Models.Runtime
{
  public class DataPropertyDefaultTrigger : MappingElementTrigger<DataProperty, DataPropertyDefault>
  {
    public DataPropertyDefaultTrigger(ITriggerFactory<DataProperty, DataPropertyDefault> factory)
      : base(factory)
    {
    }
    public DataPropertyDefaultTrigger(DataPropertyDefaultTrigger original)
      : base(original)
    {
    }

    public DataPropertyDefaultTrigger()
    {
    }
    protected override MappingElementTrigger<DataProperty, DataPropertyDefault> DoClone()
    {
      return new DataPropertyDefaultTrigger(this);
    }
  }
}
