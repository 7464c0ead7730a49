/*
 * Keeps each property mapping attached to one entity mapping. Inserting an item removes it from
 * its former entity's Properties, then sets Entity to this collection's owner.
 */
using System.Xml.Serialization;
using Framework;

namespace Inject.Models.Runtime
{
  public class DataPropertyMappingCollection : ElementCollection<DataEntityMapping, DataPropertyMapping>
  {
    public DataPropertyMappingCollection(DataEntityMapping parent)
      : base(parent)
    { }

    public DataPropertyMappingCollection(DataEntityMapping parent, DataPropertyMappingCollection original)
      : base(parent, original)
    { }

    protected override void InsertItem(DataEntityMapping parent, DataPropertyMapping item)
    {
      if (item.Entity != null)
        item.Entity.Properties.Remove(item);
      item.Entity = parent; 
    }
  }
}
