using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Eety.Tests.Providers.Databases;
using Framework.Application.Data;
using Framework.Collections;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Xunit;

namespace Eety.Tests.Runtime
{
    public class WorkflowTests
    {
        internal static void XmlTable(string path, params (string Name, Type Type)[] columns)
        {
            var table = new DataTable("People");
            foreach (var c in columns)
                table.Columns.Add(c.Name, c.Type);
            var data = new DataSet("Data");
            data.Tables.Add(table);
            data.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        internal static Classifier People(Engine engine)
        {
            var people = engine.Class("Person", ("id", DataType.Integer), ("name", DataType.String), ("born", DataType.DateTime));
            var csv = engine.Path(".csv");
            File.WriteAllText(csv, "id,name,born\r\n1,Ann,2001-02-03\r\n2,Bob,1999-12-31\r\n");
            engine.Phase<ExtractPhase>(engine.Map(engine.File(Engine.Dsv, csv), people, "people"));
            return people;
        }

        internal static readonly string[][] Written = { new[] { "1", "Ann", "2001-02-03" }, new[] { "2", "Bob", "1999-12-31" } };

        [Theory]
        [InlineData(ExecutionMode.InMemory)]
        [InlineData(ExecutionMode.Pipeline)]
        public void ASavedSolutionLoadsADelimitedFileIntoAnXmlFile(ExecutionMode mode)
        {
            using (var engine = new Engine())
            {
                engine.Workflow.ExecutionMode = mode;
                var people = People(engine);
                var xml = engine.Path(".xml");
                XmlTable(xml, ("id", typeof(int)), ("name", typeof(string)), ("born", typeof(DateTime)));
                engine.Phase<LoadPhase>(engine.Map(engine.File("Xml", xml), people, "People"));

                Assert.Equal(TaskStatus.RanToCompletion, engine.RunSaved());

                var rows = XDocument.Load(xml).Root.Elements("People").Select(e => new[] { (string)e.Element("id"), (string)e.Element("name"), ((DateTime)e.Element("born")).ToString("yyyy-MM-dd") });
                Assert.Equal(Written, rows.OrderBy(r => r[0]));
            }
        }

        [Theory]
        [InlineData("MySQL", "MySql.Data.MySqlClient", "EETY_MYSQL", "Server", "User ID", ExecutionMode.InMemory)]
        [InlineData("PostgreSQL", "Npgsql", "EETY_PGSQL", "Host", "Username", ExecutionMode.Pipeline)]
        public void ASavedSolutionLoadsADelimitedFileIntoAServerTable(string provider, string invariant, string variable, string host, string user, ExecutionMode mode)
        {
            var settings = Db.Settings(variable);
            if (settings == null)
                return;
            Engine.Query(invariant, settings.ConnectionString, "DROP TABLE IF EXISTS eety_people", "CREATE TABLE eety_people (id INT PRIMARY KEY, name VARCHAR(10), born DATE)");
            using (var engine = new Engine())
            {
                engine.Workflow.ExecutionMode = mode;
                var people = People(engine);
                engine.Phase<LoadPhase>(engine.Map(engine.Server(provider, settings, host, user), people, "eety_people"));

                Assert.Equal(TaskStatus.RanToCompletion, engine.RunSaved());

                var rows = Engine.Query(invariant, settings.ConnectionString, "SELECT id, name, born FROM eety_people ORDER BY id", "DROP TABLE eety_people");
                Assert.Equal(Written, rows.Select(r => new[] { r[0].ToString(), (string)r[1], ((DateTime)r[2]).ToString("yyyy-MM-dd") }));
            }
        }
    
        [Fact]
        public void RowsAreLoadedIntoADatabaseTableAndAFailingLoadIsRolledBack()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer), ("Qty", DataType.Integer));
                var csv = engine.Path(".csv");
                var db = engine.Path(".sqlite");
                Engine.Sql(db, "CREATE TABLE items (Id INTEGER PRIMARY KEY, Qty INTEGER NOT NULL)");
                engine.Phase<ExtractPhase>(engine.Map(engine.File(Engine.Dsv, csv), items, "items"));
                engine.Phase<LoadPhase>(engine.Map(engine.Sqlite(db), items, "items"));

                File.WriteAllText(csv, "Id,Qty\r\n1,10\r\n2,20\r\n");
                Assert.Equal(TaskStatus.RanToCompletion, engine.Run());
                File.WriteAllText(csv, "Id,Qty\r\n3,30\r\n");
                Assert.Equal(TaskStatus.RanToCompletion, engine.Run(false));
                File.WriteAllText(csv, "Id,Qty\r\n4,40\r\n1,99\r\n");
                Assert.Equal(TaskStatus.Faulted, engine.Run());

                Assert.Equal(new[] { new object[] { 1L, 10L }, new object[] { 2L, 20L } }, Engine.Sql(db, "SELECT Id, Qty FROM items ORDER BY Id"));
            }
        }
    
        [Fact]
        public void RowsReadFromTheTargetAndChangedByATransformAreUpdated()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer), ("Name", DataType.String));
                var db = engine.Path(".sqlite");
                Engine.Sql(db, "CREATE TABLE items (Id INTEGER PRIMARY KEY, Name TEXT)", "INSERT INTO items VALUES (1, 'nut'), (2, 'bolt')");
                var connection = engine.Sqlite(db);
                engine.Phase<ExtractPhase>().Mappings.Add(new PhaseMapping(engine.Map(connection, items, "items").Source.Mapping, ContextAggregation.Intersection, ContextConflict.Keep));
                var values = new KeyValueCollection<object, object> { new KeyValue<object, object>("nut", "NUT") };
                Engine.Transform(engine.Phase<TransformPhase>(), items.Properties[1], new PropertyValueSwitchTransformFactory(), (PropertyValueSwitchTransformFactory.Values, values));
                engine.Phase<LoadPhase>(engine.Map(connection, items, "items"));

                Assert.Equal(TaskStatus.RanToCompletion, engine.Run());
                Assert.Equal(new[] { new object[] { 1L, "NUT" }, new object[] { 2L, "bolt" } }, Engine.Sql(db, "SELECT Id, Name FROM items ORDER BY Id"));
            }
        }

        [Fact]
        public void CancellingARunningWorkflowStopsItBeforeTheLoad()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer));
                var input = engine.Path(".csv");
                var output = engine.Path(".csv");
                File.WriteAllText(input, "Id\r\n1\r\n2\r\n");
                engine.Phase<ExtractPhase>(engine.Map(engine.File(Engine.Dsv, input), items, "in"));
                engine.Phase<LoadPhase>(engine.Map(engine.File(Engine.Dsv, output), items, "out"));
                engine.OnTrace = () => engine.Process.Cancel();

                Assert.Equal(TaskStatus.Canceled, engine.Run());
                Assert.False(engine.Process.IsRunning);
                Assert.False(File.Exists(output));
            }
        }

        [Fact]
        public void ThePlanListsPhasesSourcesAndTheTriggersAndTransformsTheyRun()
        {
            using (var engine = new Engine())
            {
                var people = engine.Class("Person", ("Id", DataType.Integer), ("Born", DataType.DateTime));
                var input = engine.Map(engine.File(Engine.Dsv, engine.Path(".csv")), people, "people", typeof(int), typeof(string));
                Engine.Trigger(input, 1, new DataPropertyBadDateFormatTriggerFactory());
                engine.Phase<ExtractPhase>(input);
                Engine.Transform(engine.Phase<TransformPhase>(), people.Properties[1], new PropertyDateToLocalTransformFactory());
                engine.Phase<LoadPhase>(engine.Map(engine.File("Xml", engine.Path(".xml")), people, "People"));

                var phases = Assert.Single(new WorkflowPlan(engine.Workflow).Items).Children;

                var source = (DataSourcePlanItem)phases[0].Children.Single();
                Assert.Equal(Engine.Dsv + ":people", source.Name);
                var property = source.Children.Single().Children.Single();
                Assert.Same(source, property.Parent.Parent);
                Assert.Equal(typeof(DataPropertyBadDateFormatTrigger), ((ITriggerPlanItem)property.Children.Single()).Type);
                Assert.Equal(typeof(PropertyDateToLocalTransform), ((ITransformPlanItem)phases[1].Children.Single()).Type);
                Assert.Empty(phases[2].Children.Single().Children.Single().Children);
            }
        }

        [Fact]
        public void ThePlanOfAWorkflowWithoutTransformsListsEveryTriggerOfTheLoad()
        {
            using (var engine = new Engine())
            {
                var people = engine.Class("Person", ("Id", DataType.Integer), ("Name", DataType.String));
                engine.Phase<ExtractPhase>(engine.Map(engine.File(Engine.Dsv, engine.Path(".csv")), people, "people"));
                var output = engine.Map(engine.Sqlite(engine.Path(".sqlite")), people, "people");
                foreach (var factory in new ITriggerFactory[] { new DataSourceCreateTriggerFactory(), new DataSourceIntegrityCheckTriggerFactory(), new DataSourceTruncateTriggerFactory() })
                    output.Source.Triggers.Add(new DataSourceMappingTrigger { FactoryUid = factory.Uid });
                Engine.Trigger(output, 1, new DataPropertyTruncateTriggerFactory());
                Engine.Trigger(output, 1, new DataPropertyLoadConverterTriggerFactory());
                engine.Phase<LoadPhase>(output);

                var phases = Assert.Single(new WorkflowPlan(engine.Workflow).Items).Children;

                Assert.Equal(2, phases.Count);
                var source = phases[1].Children.Single();
                Assert.Equal(new[] { typeof(DataSourceCreateTrigger), typeof(DataSourceIntegrityCheckTrigger), typeof(DataSourceTruncateTrigger) },
                    source.Children.OfType<ITriggerPlanItem>().Select(t => t.Type));
                var property = source.Children.Except(source.Children.OfType<ITriggerPlanItem>()).Single().Children.Single();
                Assert.Equal(new[] { typeof(DataPropertyTruncateTrigger), typeof(DataPropertyLoadConverterTrigger) }, property.Children.Cast<ITriggerPlanItem>().Select(t => t.Type));

                // A workflow without an extract phase is planned from its load alone.
                engine.Workflow.Phases.Remove(engine.Workflow.GetPhase<ExtractPhase>());
                Assert.IsType<WorkflowPlanItem<LoadPhase>>(Assert.Single(Assert.Single(new WorkflowPlan(engine.Workflow).Items).Children));
            }
        }
    }
}
