/*
 * Creates a data source's storage after data access. The factory uses priority 1 and the argument
 * names Mode and Item. It accepts a mapping only when a definition built for a bare DataSource
 * carrying just the mapping's connection reports CanCreate. The trigger then runs only when the
 * real source's definition can create and the source is not yet available, so an existing source
 * is left alone.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System.ComponentModel.Composition;

  /// <summary>
  /// The <c>DataSourceCreateTrigger</c> class defines a trigger that executes source creation.
  /// </summary>
  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "A3C2E853-1525-4B8D-8B06-A33BD0D78DE3")]
  [ExportMetadata("Name", "Source Create Trigger")]
  [ExportMetadata("Type", TriggerType.Source)]
  [ExportMetadata("Target", typeof(DataSourceCreateTrigger))]
  public class DataSourceCreateTriggerFactory : TriggerFactory<DataSourceCreateTrigger, DataSource, DataSourceMapping>
  {
    public const string Mode = "Mode";
    public const string Item = "Item";
    
    public DataSourceCreateTriggerFactory() 
      : base(Properties.Resources.SourceCreateTrigger, "/Inject.Runtime;component/Assets/Images/trigger-datasourcecreate.png", 1, new string[] { Mode, Item }, null, TriggerTask.DataAccess, TriggerEvent.Post)
    { }


    public override bool Accept(DataSourceMapping mapping, bool isAuto) => DataDefinitionFactory.Create(new DataSource() { Connection = mapping.Connection }).CanCreate;


    public override Trigger<DataSource> Create(MappingElementTrigger<DataSource, DataSourceMapping> trigger, DataSource source, DataSourceMapping mapping) => new DataSourceCreateTrigger(Name, trigger.Priority, source);
  }


  public class DataSourceCreateTrigger : Trigger<DataSource>
  {
    public DataSourceCreateTrigger(string label, int priority, DataSource source)
      : base(source, TriggerTask.DataAccess, TriggerEvent.Post, label, priority)
    { }


    /// <summary>
    /// The definition used for creation is built from the result of source.TopologicalSort(true),
    /// not from the source as given, unlike the one checked in CanInvoke.
    /// </summary>
    protected override void Action(DataSource source, object sender, object arg) => DataDefinitionFactory.Create(source.TopologicalSort(true)).Create();


    protected override bool CanInvoke(DataSource source, object sender, object arg) => DataDefinitionFactory.Create(source).CanCreate && !source.IsAvailable();
  } 
}
