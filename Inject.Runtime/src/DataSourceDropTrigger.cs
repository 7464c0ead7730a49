/*
 * Drops a data source's storage after data access. The factory accepts a mapping when a definition
 * built for a bare DataSource carrying only the mapping's connection reports CanDrop. It builds
 * the trigger with its own name and the trigger's priority. The trigger mirrors the create trigger
 * but requires the source to be available rather than absent.
 */
namespace Inject.Runtime
{
  using Framework.Application.Data;
  using Inject.Models.Runtime;
  using System.ComponentModel.Composition;

  /// <summary>
  /// The <c>DataSourceDropTrigger</c> class defines a trigger that executes source deletion.
  /// </summary>
  [Export(typeof(ITriggerFactory))]
  [ExportMetadata("Id", "31D2CD00-6963-4C67-A934-69998DFA7493")]
  [ExportMetadata("Name", "Source Drop Trigger")]
  [ExportMetadata("Type", TriggerType.Source)]
  [ExportMetadata("Target", typeof(DataSourceDropTrigger))]
  public class DataSourceDropTriggerFactory : TriggerFactory<DataSourceDropTrigger, DataSource, DataSourceMapping>
  {
    /// <summary>
    /// The priority is read from the static DataSourceTriggerFactoryCollection.Priority each time a
    /// factory is constructed, not given as a literal like the other source factories.
    /// </summary>
    public DataSourceDropTriggerFactory() 
      : base(Properties.Resources.SourceDropTrigger, "/Inject.Runtime;component/Assets/Images/trigger-datasourcedrop.png", DataSourceTriggerFactoryCollection.Priority, new string[0], null, TriggerTask.DataAccess, TriggerEvent.Post)
    { }


    public override bool Accept(DataSourceMapping mapping, bool isAuto) => DataDefinitionFactory.Create(new DataSource() { Connection = mapping.Connection }).CanDrop;


    public override Trigger<DataSource> Create(MappingElementTrigger<DataSource, DataSourceMapping> trigger, DataSource source, DataSourceMapping mapping) => new DataSourceDropTrigger(Name, trigger.Priority, source);
  }


  public class DataSourceDropTrigger : Trigger<DataSource>
  {
    public DataSourceDropTrigger(string label, int priority, DataSource source)
      : base(source, TriggerTask.DataAccess, TriggerEvent.Post, label, priority)
    { }


    /// <summary>
    /// The definition is built from the source as given, with no topological sort.
    /// </summary>
    protected override void Action(DataSource source, object sender, object arg) => DataDefinitionFactory.Create(source).Drop();


    /// <summary>
    /// The drop runs only when the definition can drop and the source is there.
    /// </summary>
    protected override bool CanInvoke(DataSource source, object sender, object arg) => DataDefinitionFactory.Create(source).CanDrop && source.IsAvailable();
  } 
}
