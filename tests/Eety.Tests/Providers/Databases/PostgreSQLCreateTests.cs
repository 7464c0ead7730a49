using System;
using System.Data.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eety.Tests.Runtime;
using Inject.Models;
using Inject.Models.Runtime;
using Inject.Runtime;
using Xunit;

namespace Eety.Tests.Providers.Databases
{
    /// <summary>
    /// A load's create-source trigger makes a PostgreSQL database whose table holds a date and a
    /// boolean column, in PostgreSQL's own type names.
    /// </summary>
    public class PostgreSQLCreateTests
    {
        [Fact]
        public void LoadCreatesATableWithADateAndABooleanColumn()
        {
            var settings = Db.Settings("EETY_PGSQL");
            if (settings == null)
                return;
            var created = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
            var server = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
            created["Database"] = "eety_typed";
            server["Database"] = "postgres";
            const string drop = "DROP DATABASE IF EXISTS eety_typed WITH (FORCE)";
            Engine.Query("Npgsql", server.ConnectionString, drop);
            try
            {
                using (var engine = new Engine())
                {
                    var items = engine.Class("Item", ("id", DataType.Integer), ("day", DataType.DateTime), ("done", DataType.Boolean));
                    var output = engine.Map(engine.Server("PostgreSQL", created, "Host", "Username"), items, "eety_items");
                    var create = new DataSourceCreateTriggerFactory();
                    output.Source.Triggers.Add(new DataSourceMappingTrigger { FactoryUid = create.Uid, Priority = create.Priority });
                    var phase = engine.Phase<LoadPhase>(output);
                    var context = DataContextFactory.Create(engine.Workflow);
                    var day = new DateTime(2024, 2, 29, 13, 5, 0);
                    Engine.Insert(context, items, new object[] { 1, day, true }, new object[] { 2, day.AddDays(1), false });

                    var load = new WorkflowLoadPhase(phase, context, true);
                    load.Start(new CancellationTokenSource());
                    Assert.Equal(TaskStatus.RanToCompletion, load.Status);
                    var rows = Engine.Query("Npgsql", created.ConnectionString, "SELECT day, done FROM eety_items ORDER BY id");
                    Assert.Equal(new[] { new object[] { day, true }, new object[] { day.AddDays(1), false } }, rows);
                }
            }
            finally
            {
                Engine.Query("Npgsql", server.ConnectionString, drop);
            }
        }
    }
}
