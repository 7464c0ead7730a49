/*
 * Guards string property values during data access. The factory accepts only mappings whose
 * property type is string and builds, at priority 2, a trigger that runs before the access. The
 * trigger reads the property's value from the item passed as argument and throws an
 * OverflowException when the text is longer than the property's TypeInfo.Size. It never changes
 * the value.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System;
  using System.ComponentModel.Composition;

  /// <summary>
  /// The <c>DataPropertyOverflowTrigger</c> class defines a trigger that validates the string 
  /// values of a <c>DataElement</c> do not overflow the allowed size of the underlying storage.
  /// </summary>
  /// <seealso cref="DataPropertyTruncateTrigger"/>
  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "FBBC96E7-181C-4883-94A2-4353E0461FEE")]
  [ExportMetadata("Name", "Property Overflow Trigger")]
  [ExportMetadata("Type", TriggerType.Property)]
  [ExportMetadata("Target", typeof(DataPropertyOverflowTrigger))]
  public class DataPropertyOverflowTriggerFactory : TriggerFactory<DataPropertyOverflowTrigger, DataProperty, DataPropertyMapping>
  {
    public DataPropertyOverflowTriggerFactory()
      : base(Properties.Resources.PropertyOverflowTrigger, "/Inject.Runtime;component/Assets/Images/trigger-overflow.png", 2, new string[0], null, TriggerTask.DataAccess, TriggerEvent.Pre)
    { }


    public override bool Accept(DataPropertyMapping mapping, bool isAuto) => mapping.PropertyType == typeof(string);


    public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty entity, DataPropertyMapping mapping) => new DataPropertyOverflowTrigger(Name, trigger.Priority, entity);
  } 


  public class DataPropertyOverflowTrigger : Trigger<DataProperty>
  {
    public DataPropertyOverflowTrigger(string label, int priority, DataProperty property)
      : base(property, TriggerTask.DataAccess, TriggerEvent.Pre, label, priority)
    { }

    protected override void Action(DataProperty property, object sender, object arg)
    {
      // Any argument that is not an IItem, and any value that is not a string, passes unchecked.
      var item = arg as IItem;
      if (item != null)
      {
        var value = item[property.PropertyUid];
        if (value is string)
        {
          var text = (string)value;
          // Null or empty text passes. With Size 10, a 10-character string passes and an
          // 11-character one throws with the type name, the length and the full text.
          if (!string.IsNullOrEmpty(text) && text.Length > property.TypeInfo.Size)
            throw new OverflowException(string.Format(Properties.Resources.PropertyOverflowException, property.PropertyType.Name, text.Length, text));
        }
      }
    }
  }
}
