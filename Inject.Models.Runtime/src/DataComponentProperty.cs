/*
 * Describes a property whose values live in another entity, named by identifier and schema, and
 * finds that entity in the data source that owns this property's entity. Cloning goes through the
 * protected copy constructor, so the component name and schema carry over to the copy.
 */
using System.Linq;
using System.Xml.Serialization;
using Framework;
using Framework.Application.Data;

namespace Inject.Models.Runtime
{
  public class DataComponentProperty : DataProperty,
    IDataElement<DataComponentProperty>, 
    IDataComponentProperty
  {
    public string ComponentName { get; set; }

    public string ComponentSchema { get; set; }

    /// <summary>
    /// Searches Entity.Source for an entity that matches both identifier and schema. It returns
    /// null when none matches, and SingleOrDefault throws if two match.
    /// </summary>
    [XmlIgnore]
    public DataEntity Component
    {
      get 
      { return Entity.Source.Entities.Where(e => e.Identifier == ComponentName && e.Schema == ComponentSchema).SingleOrDefault(); }
    }

    public DataComponentProperty() { }

    /// <summary>
    /// Takes the component name and schema from the entity that owns the original property.
    /// </summary>
    public DataComponentProperty(DataProperty original) : base(original)
    {
      ComponentName = original.Entity.Identifier;
      ComponentSchema = original.Entity.Schema;
    }

    protected DataComponentProperty(DataComponentProperty original) : base(original)
    {
      ComponentName = original.ComponentName;
      ComponentSchema = original.ComponentSchema;
    }

    public IDataEntity GetComponent()
    {
      // Without a data source no lookup is possible, so this returns a detached entity that
      // carries only the stored name and schema.
      if (Entity.Source == null)
        return new DataEntity
        {
          Name = ComponentName,
          Identifier = ComponentName,
          Schema = ComponentSchema
        };
      return Component;
    }

    public override IDataSource GetDataSource()
    {
      return Component.Source;
    }

    public new DataComponentProperty Clone()
    {
      return new DataComponentProperty(this);
    }

    protected override DataProperty DoClone()
    {
      return new DataComponentProperty(this);
    }
  }
}
