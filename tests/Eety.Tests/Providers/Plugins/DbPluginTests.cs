using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eety.Tests.Providers.Databases;
using Eety.Tests.Runtime;
using Framework.Application.Data;
using Inject.Models;
using Inject.Models.Modeler;
using Inject.Models.Runtime;
using Inject.Providers;
using Inject.Runtime;
using Xunit;

namespace Eety.Tests.Providers.Plugins
{
    /// <summary>
    /// A server's plug-in as the program uses it: its databases listed, a database's tables, columns
    /// and foreign keys discovered into the model, and rows written and read through the model.
    /// </summary>
    public abstract class DbPluginTests : IDisposable
    {
        private static readonly string[] Drop = { "DROP TABLE IF EXISTS eety_child", "DROP TABLE IF EXISTS eety_parent" };
        private readonly DbConnectionStringBuilder _Settings;
        private readonly string _Invariant;
        private readonly string _Database;
        private readonly Connection _Connection;

        protected DbPluginTests(string provider, string invariant, DbConnectionStringBuilder settings, string hostKey, string userKey, string database, params string[] create)
        {
            if (settings == null)
                return;
            _Settings = settings;
            _Invariant = invariant;
            object value;
            _Database = settings.TryGetValue("Database", out value) ? (string)value : database;
            _Connection = new Connection { Provider = Plugins.Provider(provider), HostName = (string)settings[hostKey] };
            if (userKey != null)
            {
                _Connection.UserName = (string)settings[userKey];
                _Connection.Password = (string)settings["Password"];
            }
            Run(Drop.Concat(create).Concat(new[] { "INSERT INTO eety_parent (id, name) VALUES (1, 'p')" }).ToArray());
        }

        public void Dispose()
        {
            if (_Connection != null)
                Run(Drop);
        }

        private void Run(string[] statements)
        {
            using (var connection = DbProviderFactories.GetFactory(_Invariant).CreateConnection())
            {
                connection.ConnectionString = _Settings.ConnectionString;
                connection.Open();
                Db.Execute(connection, statements);
            }
        }

        protected virtual Type KeyType => typeof(int);

        [Fact]
        public void SchemaIsDiscoveredAndRowsKeepTheServerKey()
        {
            if (_Connection == null)
                return;
            Assert.True(_Connection.Provider.ServiceFactory.Create<IConnectionService>().IsAvailable(_Connection));
            var source = DataSourceCollectionProvider.GetCollection(_Connection).Single(s => s.Name == _Database);
            DataSourceSchemaProvider.GetSchema(source);
            var child = Plugins.Identify(source.Entities.Single(e => e.Name == "eety_child"));
            Assert.Contains(source.Entities, e => e.Name == "eety_parent");

            Assert.Equal(new[] { "id", "note", "parent_id" }, child.Properties.Select(p => p.Name));
            var id = child.Properties[0];
            Assert.Equal(new object[] { KeyType, true, true, typeof(string) }, new object[] { id.PropertyType, id.IsPrimaryKey, id.AutoIncrement, child.Properties[1].PropertyType });
            var association = Assert.Single(child.Associations);
            var reference = Assert.Single(association.References);
            Assert.Equal(new[] { "eety_parent", "parent_id", "id" }, new[] { association.TargetName, reference.SourceName, reference.TargetName });

            child.IdentityOn = true;
            var row = Assert.Single(Plugins.Write(_Connection.Provider, child, new object[] { null, "a", 1 }));
            Assert.Equal(new object[] { KeyType, "a", 1L }, new[] { row[0].GetType(), row[1], Convert.ToInt64(row[2]) });
        }

        /// <summary>
        /// A load's create-source trigger makes the missing database, whose auto-increment key the
        /// server fills.
        /// </summary>
        private protected static void LoadCreatesTheDatabaseWithAnAutoIncrementKey(Func<Engine, Connection> connect, Func<string, object[][]> query)
        {
            using (var engine = new Engine())
            {
                var items = engine.Class("Item", ("id", DataType.Integer), ("qty", DataType.Integer));
                var output = engine.Map(connect(engine), items, "eety_items");
                output.IdentityOn = true;
                output.Properties[0].AutoIncrement = true;
                var create = new DataSourceCreateTriggerFactory();
                output.Source.Triggers.Add(new DataSourceMappingTrigger { FactoryUid = create.Uid, Priority = create.Priority });
                var phase = engine.Phase<LoadPhase>(output);
                var context = DataContextFactory.Create(engine.Workflow);
                Engine.Insert(context, items, new object[] { 7, 10 }, new object[] { 8, 20 });

                var load = new WorkflowLoadPhase(phase, context, true);
                load.Start(new CancellationTokenSource());
                Assert.Equal(TaskStatus.RanToCompletion, load.Status);
                Assert.Equal(new[] { "1", "2" }, query("SELECT id FROM eety_items ORDER BY id").Select(r => r[0].ToString()));
            }
        }
    }

    public class MysqlPluginTests : DbPluginTests
    {
        public MysqlPluginTests()
            : base("MySQL", "MySql.Data.MySqlClient", Db.Settings("EETY_MYSQL"), "Server", "User ID", null,
                "CREATE TABLE eety_parent (id INT PRIMARY KEY, name VARCHAR(40))",
                "CREATE TABLE eety_child (id INT AUTO_INCREMENT PRIMARY KEY, parent_id INT, note VARCHAR(40), CONSTRAINT fk_parent FOREIGN KEY (parent_id) REFERENCES eety_parent (id))")
        {
        }
    }

    public class PostgreSQLPluginTests : DbPluginTests
    {
        public PostgreSQLPluginTests()
            : base("PostgreSQL", "Npgsql", Db.Settings("EETY_PGSQL"), "Host", "Username", null,
                "CREATE TABLE eety_parent (id INT PRIMARY KEY, name VARCHAR(40))",
                "CREATE TABLE eety_child (id SERIAL PRIMARY KEY, parent_id INT REFERENCES eety_parent (id), note VARCHAR(40))")
        {
        }

        [Fact]
        public void LoadCreatesADatabaseWithAnAutoIncrementKey()
        {
            var settings = Db.Settings("EETY_PGSQL");
            if (settings == null)
                return;
            var created = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
            var server = new DbConnectionStringBuilder { ConnectionString = settings.ConnectionString };
            created["Database"] = "eety_created";
            server["Database"] = "postgres";
            const string drop = "DROP DATABASE IF EXISTS eety_created WITH (FORCE)";
            Engine.Query("Npgsql", server.ConnectionString, drop);
            try
            {
                LoadCreatesTheDatabaseWithAnAutoIncrementKey(engine => engine.Server("PostgreSQL", created, "Host", "Username"),
                    sql => Engine.Query("Npgsql", created.ConnectionString, sql));
            }
            finally
            {
                Engine.Query("Npgsql", server.ConnectionString, drop);
            }
        }
    }

    public class SqlitePluginTests : DbPluginTests
    {
        private static readonly string File = Path.Combine(Path.GetTempPath(), "eety-tests.sqlite");

        public SqlitePluginTests()
            : base("SQLite", "System.Data.SQLite", new DbConnectionStringBuilder { { "Data Source", File } }, "Data Source", null, "main",
                "CREATE TABLE eety_parent (id INTEGER PRIMARY KEY, name TEXT)",
                "CREATE TABLE eety_child (id INTEGER PRIMARY KEY AUTOINCREMENT, parent_id INTEGER REFERENCES eety_parent (id), note TEXT)")
        {
        }

        protected override Type KeyType => typeof(long);

        [Fact]
        public void LoadCreatesADatabaseWithAnAutoIncrementKey()
        {
            string path = null;
            LoadCreatesTheDatabaseWithAnAutoIncrementKey(engine => engine.Sqlite(path = engine.Path(".sqlite")), sql => Engine.Sql(path, sql));
        }
    }
}
