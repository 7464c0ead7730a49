namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System.ComponentModel.Composition;

  /// <summary>
  /// The <c>DataPropertyTruncateTrigger</c> class defines a trigger that truncates the string 
  /// values of a <c>DataElement</c> to the allowed size of the underlying storage.
  /// </summary>
  /// <seealso cref="DataPropertyOverflowTrigger"/>
  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "B69734CD-830A-4789-B59C-51091786319C")]
  [ExportMetadata("Name", "Property Truncate Trigger")]
  [ExportMetadata("Type", TriggerType.Property)]
  [ExportMetadata("Target", typeof(DataPropertyTruncateTrigger))]
  public class DataPropertyTruncateTriggerFactory : TriggerFactory<DataPropertyTruncateTrigger, DataProperty, DataPropertyMapping>
  {
    public DataPropertyTruncateTriggerFactory()
      : base(Properties.Resources.PropertyTruncateTrigger, "/Inject.Runtime;component/Assets/Images/trigger-truncate.png", 4, new string[0], null, TriggerTask.DataAccess, TriggerEvent.Pre)
    { }


    /// <summary>
    /// Applies to the same string mappings as the overflow trigger. It has a higher priority value
    /// (4 against 2).
    /// </summary>
    public override bool Accept(DataPropertyMapping mapping, bool isAuto) => mapping.PropertyType == typeof(string);


    /// <summary>
    /// The new trigger receives the factory name, the trigger's priority and the property.
    /// </summary>
    public override Trigger<DataProperty> Create(MappingElementTrigger<DataProperty, DataPropertyMapping> trigger, DataProperty entity, DataPropertyMapping mapping) => new DataPropertyTruncateTrigger(Name, trigger.Priority, entity);
  }
}
