/*
 * Checks data source values against a stored filter after every kind of task. The factory uses
 * priority 2, accepts mappings whose connection DataAccessFactory can serve, and reads the filter
 * from the trigger's Filters argument. Unlike the other source triggers, both the factory and the
 * trigger are not singletons. As a result, DataMappingTriggerFactoryCollection lets this factory
 * be added to a mapping that already holds one of its triggers.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System.ComponentModel.Composition;

  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "AFDA7811-1889-490A-A447-5A006C5C22DB")]
  [ExportMetadata("Name", "Value Check Trigger")]
  [ExportMetadata("Type", TriggerType.Source)]
  [ExportMetadata("Target", typeof(ValueCheckTrigger))]
  public class ValueCheckTriggerFactory : TriggerFactory<ValueCheckTrigger, DataSource, DataSourceMapping>
  {
    public const string Filters = "Filters";


    public override bool Singleton => false;

    public ValueCheckTriggerFactory()
      : base(Properties.Resources.ValueCheckTrigger, "/Inject.Runtime;component/Assets/Images/trigger-checkvalue.png", 2, new string[] { Filters }, null, TriggerTask.All, TriggerEvent.Post)
    { }

    /// <summary>
    /// The as cast yields null when the stored argument is not a DataEntityFilter, and that null is
    /// passed on to the trigger.
    /// </summary>
    private DataEntityFilter GetFilter(MappingElementTrigger<DataSource, DataSourceMapping> trigger) => trigger.Arguments[Filters] as DataEntityFilter;


    public override bool Accept(DataSourceMapping mapping, bool isAuto) => DataAccessFactory.CanCreate(mapping.Connection);


    public override Trigger<DataSource> Create(MappingElementTrigger<DataSource, DataSourceMapping> trigger, DataSource source, DataSourceMapping mapping) => new ValueCheckTrigger(Name, trigger.Priority, source, GetFilter(trigger));
  }


  public class ValueCheckTrigger : Trigger<DataSource>
  {
    private readonly DataEntityFilter _Filter;
    private DataEntityFilter Filter => _Filter;

    public override bool Singleton => false;


    public ValueCheckTrigger(string label, int priority, DataSource source, DataEntityFilter filter)
      : base(source, TriggerTask.All, TriggerEvent.Post, label, priority)
    {
      _Filter = filter;
    }


    /// <summary>
    /// Ignores sender and argument; the check runs on the source with the filter captured at
    /// construction.
    /// </summary>
    protected override void Action(DataSource source, object sender, object arg)
    {
      new DataSourceValueCheck(source).Check(Filter);
    }
  }
}
