/*
 * Checks the integrity of a data source after data access. The factory is blocking and uses
 * priority 4. It accepts a mapping only when at least one of its entities carries a constraint, so
 * a mapping with no constraints never gets this trigger. The trigger passes the source and the
 * data context to DataSourceIntegrityCheck.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System;
  using System.ComponentModel.Composition;
  using System.Linq;

  /// <seealso cref="TriggerFactory{DataSourceIntegrityCheckTrigger, DataSource, DataSourceMapping}"/>
  /// <seealso cref="DataSourceIntegrityCheck"/>
  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "B7530B14-5CAC-49BE-BD8A-DC28C09E7216")]
  [ExportMetadata("Name", "Source Integrity Check Trigger")]
  [ExportMetadata("Type", TriggerType.Source)]
  [ExportMetadata("Target", typeof(DataSourceIntegrityCheckTrigger))]
  public class DataSourceIntegrityCheckTriggerFactory : TriggerFactory<DataSourceIntegrityCheckTrigger, DataSource, DataSourceMapping>
  {
    public override bool IsBlocking => true;


    public DataSourceIntegrityCheckTriggerFactory()
      : base(Properties.Resources.IntegrityCheckTrigger, "/Inject.Runtime;component/Assets/Images/trigger-integrity.png", 4, new string[0], null, TriggerTask.DataAccess, TriggerEvent.Post)
    { }


    /// <summary>
    /// The isAuto flag is ignored; Count walks every entity, although a single entity with a
    /// constraint is enough.
    /// </summary>
    public override bool Accept(DataSourceMapping mapping, bool isAuto) => mapping.Entities.Count(e => e.Constraints.Count > 0) > 0;


    public override Trigger<DataSource> Create(MappingElementTrigger<DataSource, DataSourceMapping> trigger, DataSource source, DataSourceMapping mapping) => new DataSourceIntegrityCheckTrigger(Name, trigger.Priority, source);
  }


  public class DataSourceIntegrityCheckTrigger : Trigger<DataSource>
  {
    public DataSourceIntegrityCheckTrigger(string label, int priority, DataSource source)
      : base(source, TriggerTask.DataAccess, TriggerEvent.Post, label, priority)
    { }


    protected override void Action(DataSource source, object sender, object arg)
    {
      // Without an IDataContext<Guid> argument the check is skipped silently rather than failing.
      var context = arg as IDataContext<Guid>;
      if (context != null)
        new DataSourceIntegrityCheck(source, context).Check();
    }
  }
}
