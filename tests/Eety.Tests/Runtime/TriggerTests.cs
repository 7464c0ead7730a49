using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eety.Tests.Providers.Databases;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Runtime;
using Xunit;

namespace Eety.Tests.Runtime
{
    /// <summary>
    /// The triggers MEF finds in the runtime assembly, raised as the extract and load phases read
    /// and write delimited files.
    /// </summary>
    public class TriggerTests
    {
        private static TaskStatus Run(PhaseTask phase)
        {
            phase.Start(new CancellationTokenSource());
            return phase.Status;
        }

        private static void Trigger(DataEntityMapping entity, ITriggerFactory<DataEntity, DataEntityMapping> factory, params (string Key, object Value)[] arguments)
        {
            var trigger = new DataEntityMappingTrigger(factory);
            foreach (var a in arguments)
                trigger.Arguments[a.Key] = a.Value;
            entity.Triggers.Add(trigger);
        }

        private static void Trigger(DataSourceMapping source, ITriggerFactory<DataSource, DataSourceMapping> factory)
        {
            source.Triggers.Add(new DataSourceMappingTrigger { FactoryUid = factory.Uid, Priority = factory.Priority });
        }

        [Fact]
        public void ExtractReplacesBadFormatsConvertsTheRestAndAddsRows()
        {
            using (var engine = new Engine())
            {
                var lines = engine.Class("Line", ("Id", DataType.Integer), ("Day", DataType.DateTime), ("Price", DataType.Double), ("Count", DataType.Integer));
                var csv = engine.Path(".csv");
                File.WriteAllText(csv, "Id,Day,Price,Count\r\n1,2001-02-03,1.5,7\r\n2,nope,x,1.5\r\n");
                var input = engine.Map(engine.File(Engine.Dsv, csv), lines, "lines", typeof(int), typeof(string), typeof(string), typeof(string));
                input.Properties[0].AutoIncrement = true;
                var culture = ("Culture", (object)"en-US");
                Engine.Trigger(input, 1, new DataPropertyBadDateFormatTriggerFactory(), culture, ("Default", "2000-01-01"));
                Engine.Trigger(input, 2, new DataPropertyBadDecimalFormatTriggerFactory(), culture, ("Default", "0"));
                Engine.Trigger(input, 3, new DataPropertyBadIntegerFormatTriggerFactory(), culture, ("Default", "-1"));
                foreach (var i in new[] { 1, 2, 3 })
                    Engine.Trigger(input, i, new DataPropertyExtractConverterTriggerFactory(), culture);
                Trigger(input, new DataEntityAddRowsTriggerFactory(), ("Count", 2), ("Random", false), ("AutoIncrement", true));
                var phase = engine.Phase<ExtractPhase>(input);
                var context = DataContextFactory.Create(engine.Workflow);

                Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowExtractPhase(phase, context)));
                Assert.Equal(new[]
                {
                    new object[] { 1, new DateTime(2001, 2, 3), 1.5, 7 }, new object[] { 2, new DateTime(2000, 1, 1), 0.0, -1 },
                    new object[] { 3, null, null, null }, new object[] { 4, null, null, null }
                }, Engine.Rows(context, lines));
            }
        }

        [Fact]
        public void AddedRowsContinueALongAutoIncrementKey()
        {
            using (var engine = new Engine())
            {
                var lines = engine.Class("Line", ("Id", DataType.Long), ("Name", DataType.String));
                var csv = engine.Path(".csv");
                File.WriteAllText(csv, "Id,Name\r\n1,a\r\n2,b\r\n");
                var input = engine.Map(engine.File(Engine.Dsv, csv), lines, "lines", typeof(long), typeof(string));
                input.Properties[0].AutoIncrement = true;
                Trigger(input, new DataEntityAddRowsTriggerFactory(), ("Count", 2), ("Random", false), ("AutoIncrement", true));
                var phase = engine.Phase<ExtractPhase>(input);
                var context = DataContextFactory.Create(engine.Workflow);

                Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowExtractPhase(phase, context)));
                Assert.Equal(new[] { new object[] { 1L, "a" }, new object[] { 2L, "b" }, new object[] { 3L, null }, new object[] { 4L, null } }, Engine.Rows(context, lines));

                // The trigger runs at the priority its mapping sets.
                var configured = input.Triggers.Single();
                configured.Priority = 5;
                Assert.Equal(5, new DataEntityAddRowsTriggerFactory().Create(configured, new DataEntity(), input).Priority);
            }
        }

        [Fact]
        public void LoadFillsDefaultValuesTruncatesConvertsBackOrStopsAtAnOverflow()
        {
            using (var engine = new Engine())
            {
                var people = engine.Class("Person", ("Id", DataType.Integer), ("Name", DataType.String), ("Born", DataType.DateTime), ("Note", DataType.String));
                var csv = engine.Path(".csv");
                var output = engine.Map(engine.File(Engine.Dsv, csv), people, "people", typeof(int), typeof(string), typeof(string));
                var values = new ClassifierDefaultValues();
                values.Values.Add(new PropertyValue { Key = people.Properties[3].Uid, Value = "n/a" });
                Trigger(output, new DataEntityDefaultValuesTriggerFactory(), ("Values", values));
                var truncate = Engine.Trigger(output, 1, new DataPropertyTruncateTriggerFactory());
                Engine.Trigger(output, 2, new DataPropertyLoadConverterTriggerFactory(), ("Culture", "en-US"));
                var phase = engine.Phase<LoadPhase>(output);
                var context = DataContextFactory.Create(engine.Workflow);
                Engine.Insert(context, people, new object[] { 1, "Maximilian-Alexander", new DateTime(2001, 2, 3) });

                Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowLoadPhase(phase, context, true)));
                var written = "Id,Name,Born,Note\r\n1,Maximilian,2/3/2001 12:00:00 AM,n/a\r\n";
                Assert.Equal(written, File.ReadAllText(csv));

                output.Properties[1].Triggers.Remove(truncate);
                Engine.Trigger(output, 1, new DataPropertyOverflowTriggerFactory());
                context = DataContextFactory.Create(engine.Workflow);
                Engine.Insert(context, people, new object[] { 2, "Maximilian-Alexander", new DateTime(2001, 2, 3) });
                Assert.Equal(TaskStatus.Faulted, Run(new WorkflowLoadPhase(phase, context, true)));
                Assert.Equal(written, File.ReadAllText(csv));
            }
        }
    
        [Fact]
        public void DatabaseLoadDeletesFilteredRowsAndChecksValues()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer), ("Qty", DataType.Integer));
                var db = engine.Path(".sqlite");
                Engine.Sql(db, "CREATE TABLE items (Id INTEGER PRIMARY KEY, Qty INTEGER)");
                Engine.Sql(db, "INSERT INTO items VALUES (1, 10), (2, 20)");
                var output = engine.Map(engine.Sqlite(db), items, "items");
                Func<string, DataFilter> filter = column =>
                {
                    var f = new DataFilter();
                    f.Conditions.Add(new DataConditionExpression { Property = column, Operator = OperatorType.GreaterThan, Value = 15 });
                    return f;
                };
                Trigger(output, new DataEntityLoadDeleteRowsTriggerFactory(), ("Filters", filter("Qty")));
                var check = new DataSourceMappingTrigger { FactoryUid = new ValueCheckTriggerFactory().Uid };
                check.Arguments["Filters"] = new DataEntityFilter { Entity = "items", Filter = filter("Qty") };
                output.Source.Triggers.Add(check);
                var phase = engine.Phase<LoadPhase>(output);
                var context = DataContextFactory.Create(engine.Workflow);
                Engine.Insert(context, items, new object[] { 3, 30 });

                Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowLoadPhase(phase, context, true)));
                Assert.Equal(new[] { new object[] { 1L, 10L }, new object[] { 3L, 30L } }, Engine.Sql(db, "SELECT Id, Qty FROM items ORDER BY Id"));

                ((DataConditionExpression)((DataEntityFilter)check.Arguments["Filters"]).Filter.Conditions.Single()).Property = "Missing";
                Assert.Equal(TaskStatus.Faulted, Run(new WorkflowLoadPhase(phase, DataContextFactory.Create(engine.Workflow), true)));
            }
        }
    
        [Fact]
        public void ASavedSolutionKeepsEveryValueCheckOfASourceAndFailsWhenOneMatchesNoRow()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer), ("Qty", DataType.Integer));
                var db = engine.Path(".sqlite");
                Engine.Sql(db, "CREATE TABLE items (Id INTEGER PRIMARY KEY, Qty INTEGER)", "INSERT INTO items VALUES (1, 10), (2, 20)");
                var output = engine.Map(engine.Sqlite(db), items, "items");
                foreach (var least in new[] { 15, 25 })
                {
                    var check = new DataSourceMappingTrigger { FactoryUid = new ValueCheckTriggerFactory().Uid };
                    var filter = new DataEntityFilter { Entity = "items" };
                    filter.Filter.Conditions.Add(new DataConditionExpression { Property = "Qty", Operator = OperatorType.GreaterThan, Value = least });
                    check.Arguments[ValueCheckTriggerFactory.Filters] = filter;
                    output.Source.Triggers.Add(check);
                }
                var phase = engine.Phase<LoadPhase>(output);

                Assert.Equal(2, output.Source.Triggers.Count);
                Assert.DoesNotContain(new DataSourceActivityTriggerFactoryCollectionFactory().Create(phase, TriggerTask.Load, output.Source), f => f.Type == typeof(ValueCheckTrigger));
                Assert.Equal(TaskStatus.Faulted, engine.RunSaved());
                output.Source.Triggers.RemoveAt(1);
                Assert.Equal(TaskStatus.RanToCompletion, engine.RunSaved());
            }
        }

        [Fact]
        public void AnUnavailableSourceShowsTheConnectionDialogUntilItIsThereOrTheTriesRunOut()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer));
                var csv = engine.Path(".csv");
                var input = engine.Map(engine.File("Dialog", csv), items, "items");
                var connection = new DataSourceMappingTrigger { FactoryUid = new ConnectionTriggerFactory().Uid };
                connection.Arguments[ConnectionTriggerFactory.MaxTries] = 2;
                input.Source.Triggers.Add(connection);
                var phase = engine.Phase<ExtractPhase>(input);
                var shown = 0;
                DialogDsv.Show = c =>
                {
                    if (++shown == 2)
                        File.WriteAllText(csv, "Id\r\n7\r\n");
                    return true;
                };
                var context = DataContextFactory.Create(engine.Workflow);

                Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowExtractPhase(phase, context)));
                Assert.Equal(2, shown);
                Assert.Equal(new[] { new object[] { 7 } }, Engine.Rows(context, items));

                File.Delete(csv);
                shown = -10;
                Run(new WorkflowExtractPhase(phase, DataContextFactory.Create(engine.Workflow)));
                Assert.Equal(-7, shown);
            }
        }
    
        [Fact]
        public void LoadAddsMissingReferencedRowsWithDefaultsAndPropagatesNewIdentities()
        {
            using (var engine = new Engine())
            {
                var customers = engine.Class("Customer", ("id", DataType.Integer), ("name", DataType.String));
                var orders = engine.Class("Order", ("id", DataType.Integer), ("customer", DataType.Integer));
                var db = engine.Path(".sqlite");
                Engine.Sql(db, "CREATE TABLE customers (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT)", "CREATE TABLE orders (id INTEGER PRIMARY KEY, customer INTEGER)",
                    "INSERT INTO customers VALUES (1, 'old')");
                var connection = engine.Sqlite(db);
                var parent = engine.Map(connection, customers, "customers");
                var child = engine.Map(connection, orders, "orders");
                parent.Source.Entities.Add(child);
                parent.IdentityOn = true;
                parent.Properties[0].AutoIncrement = true;
                var constraint = new DataIntegrityConstraint { Name = "fk", SourceName = "orders", TargetName = "customers" };
                constraint.Keys.Add(new DataKeyMapping("customer", "id"));
                child.Constraints.Add(constraint);
                Trigger(parent.Source, new DataSourceIntegrityCheckTriggerFactory());
                Trigger(parent, new DataEntityIdentityPropagationTriggerFactory());
                Engine.Trigger(parent, 1, new DataPropertyDefaultValueTriggerFactory(), (DataPropertyDefaultValueTriggerFactory.Default, "n/a"));
                var phase = engine.Phase<LoadPhase>(parent);
                var context = DataContextFactory.Create(engine.Workflow);
                Engine.Insert(context, customers, new object[] { 1, "Ann" });
                Engine.Insert(context, orders, new object[] { 10, 1 }, new object[] { 11, 5 });

                Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowLoadPhase(phase, context, true)));
                Assert.Equal(new[] { new object[] { 1L, "old" }, new object[] { 2L, "Ann" }, new object[] { 3L, "n/a" } }, Engine.Sql(db, "SELECT id, name FROM customers ORDER BY id"));
                Assert.Equal(new[] { new object[] { 10L, 2L }, new object[] { 11L, 3L } }, Engine.Sql(db, "SELECT id, customer FROM orders ORDER BY id"));
            }
        }

        [Fact]
        public void LoadCreatesAMissingDatabaseAndTruncatesAnExistingOne()
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("Id", DataType.Integer), ("Qty", DataType.Integer));
                var db = engine.Path(".sqlite");
                var output = engine.Map(engine.Sqlite(db), items, "items");
                Trigger(output.Source, new DataSourceCreateTriggerFactory());
                Trigger(output.Source, new DataSourceTruncateTriggerFactory());
                var phase = engine.Phase<LoadPhase>(output);

                foreach (var id in new[] { 1, 2 })
                {
                    var context = DataContextFactory.Create(engine.Workflow);
                    Engine.Insert(context, items, new object[] { id, id * 10 });
                    Assert.Equal(TaskStatus.RanToCompletion, Run(new WorkflowLoadPhase(phase, context, true)));
                }
                Assert.Equal(new[] { new object[] { 2, 20 } }, Engine.Sql(db, "SELECT Id, Qty FROM items"));
            }
        }

        [Fact]
        public void AnExtractDropsItsServerDatabaseAndALoadCreatesItAgain()
        {
            var settings = Db.Settings("EETY_MYSQL");
            if (settings == null)
                return;
            const string invariant = "MySql.Data.MySqlClient";
            Engine.Query(invariant, settings.ConnectionString, "DROP TABLE IF EXISTS eety_items", "CREATE TABLE eety_items (id INT PRIMARY KEY, qty INT)",
                "INSERT INTO eety_items VALUES (1, 10)", "CREATE TABLE IF NOT EXISTS eety_other (id INT)");
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("id", DataType.Integer), ("qty", DataType.Integer));
                var connection = engine.Server("MySQL", settings, "Server", "User ID");
                var input = engine.Map(connection, items, "eety_items");
                Trigger(input.Source, new DataSourceDropTriggerFactory());
                engine.Phase<ExtractPhase>(input);
                var output = engine.Map(connection, items, "eety_items");
                Trigger(output.Source, new DataSourceCreateTriggerFactory());
                engine.Phase<LoadPhase>(output);

                Assert.Equal(TaskStatus.RanToCompletion, engine.Run());
                Assert.Equal(new[] { new object[] { "eety_items" }, new object[] { 1, 10 } },
                    Engine.Query(invariant, settings.ConnectionString, "SHOW TABLES", "SELECT id, qty FROM eety_items", "DROP TABLE eety_items"));
            }
        }
    }
}
