/*
 * Closes the generic mapping trigger over DataEntity and DataEntityMapping. DoClone builds this
 * concrete type, so clones are not the generic base type.
 */
using Framework.Application.Data;
using Framework.Application.Infrastructure;
using System.Xml.Serialization;

namespace Inject.Models.Runtime
{
  public class DataEntityMappingTrigger : MappingElementTrigger<DataEntity, DataEntityMapping>
  {
    public DataEntityMappingTrigger(ITriggerFactory<DataEntity, DataEntityMapping> factory)
      : base(factory)
    {
    }

    public DataEntityMappingTrigger(DataEntityMappingTrigger original)
      : base(original)
    {
    }

    /// <summary>
    /// The public parameterless constructor lets XmlSerializer create this type.
    /// </summary>
    public DataEntityMappingTrigger()
    {
    }

    protected override MappingElementTrigger<DataEntity, DataEntityMapping> DoClone()
    {
      return new DataEntityMappingTrigger(this);
    }
  }
}
