/*
 * Closes the generic mapping trigger over DataProperty and DataPropertyMapping. The factory
 * constructor creates new triggers, the copy constructor backs DoClone, and the parameterless one
 * serves XmlSerializer.
 */
using Framework;
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using Framework.Collections;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  public class DataPropertyMappingTrigger : MappingElementTrigger<DataProperty, DataPropertyMapping>
  {
    public DataPropertyMappingTrigger(ITriggerFactory<DataProperty, DataPropertyMapping> factory)
      : base(factory)
    {
    }

    public DataPropertyMappingTrigger(DataPropertyMappingTrigger original)
      : base(original)
    {
    }

    public DataPropertyMappingTrigger()
    {
    }

    protected override MappingElementTrigger<DataProperty, DataPropertyMapping> DoClone()
    {
      return new DataPropertyMappingTrigger(this);
    }
  }
}
