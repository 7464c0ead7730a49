using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using Eety.Tests.Providers.Databases;
using Framework.Application.Data;
using Inject.Models.Runtime;
using Inject.Providers;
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
    }
}
