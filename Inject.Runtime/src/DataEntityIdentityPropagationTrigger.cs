/*
 * Pairs an entity trigger with the factory that creates it. The factory is marked automatic and
 * blocking, and it accepts only mappings whose identity is always on. It builds each trigger with
 * its own name as the label and the trigger's priority. The trigger is fixed to the Write task on
 * both events and hands its work to DataEntityIdentityPropagate.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System;
  using System.ComponentModel.Composition;

  /// <summary>
  /// The <c>DataEntityIdentityPropagationTrigger</c> class defines a trigger that automatically
  /// propagates the identities of a table relationship within a data collection.
  /// </summary>
  public class DataEntityIdentityPropagationTrigger : Trigger<DataEntity>, IDataEntityIdentityOnTrigger
  {
    public DataEntityIdentityPropagationTrigger(string label, int priority, DataEntity entity)
      : base(entity, TriggerTask.Write, TriggerEvent.Both, label, priority)
    { }


    /// <summary>
    /// Does nothing unless the argument is an IDataContext&lt;Guid&gt;; any other argument, or
    /// null, leaves the entity untouched.
    /// </summary>
    protected override void Action(DataEntity entity, object sender, object arg)
    {
      var instance = arg as IDataContext<Guid>;
      if (instance != null)
        new DataEntityIdentityPropagate(entity, instance).Propagate();
    }
  }

  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "DA0155C2-52E5-4828-B5A2-BDC5DC5F572C")]
  [ExportMetadata("Name", "Entity Identity Propagation Trigger")]
  [ExportMetadata("Type", TriggerType.Entity)]
  [ExportMetadata("Target", typeof(DataEntityIdentityPropagationTrigger))]
  public class DataEntityIdentityPropagationTriggerFactory : TriggerFactory<DataEntityIdentityPropagationTrigger, DataEntity, DataEntityMapping>
  {
    public override bool Auto => true;


    public override bool IsBlocking => true;


    /// <summary>
    /// Uses priority 3 and an empty list of argument names.
    /// </summary>
    public DataEntityIdentityPropagationTriggerFactory()
      : base(Properties.Resources.IdentityPropagationTrigger, "/Inject.Runtime;component/Assets/Images/trigger-identitypropagation.png", 3, new string[0], null, TriggerTask.Write, TriggerEvent.Both)
    { }


    /// <summary>
    /// The isAuto flag is ignored; only the mapping's IsIdentityAlwaysOn result decides.
    /// </summary>
    public override bool Accept(DataEntityMapping mapping, bool isAuto) => mapping.IsIdentityAlwaysOn();


    public override Trigger<DataEntity> Create(MappingElementTrigger<DataEntity, DataEntityMapping> trigger, DataEntity entity, DataEntityMapping mapping) => new DataEntityIdentityPropagationTrigger(Name, trigger.Priority, entity);
  }
}
