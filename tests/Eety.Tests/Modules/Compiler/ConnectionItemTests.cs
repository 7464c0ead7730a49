using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Providers.Plugins;
using Eety.Tests.Runtime;
using Framework.Application.Dsv;
using Inject.Models.Runtime;
using Inject.Providers;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// A connection's data tree as its nodes read it (under Mono the nodes themselves can't be
    /// built: their menus hold WPF types): a source's entities and an entity's properties from the
    /// provider's schema; Modify's window over the connection, answered by the test.
    /// </summary>
    public class ConnectionItemTests : IDisposable
    {
        private readonly List<string> _Files = new List<string>();

        public void Dispose()
        {
            ServiceLocator.SetLocatorProvider(null);
            _Files.ForEach(File.Delete);
        }

        private string Path(string extension)
        {
            var path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + extension);
            _Files.Add(path);
            return path;
        }

        private string Sqlite()
        {
            var path = Path(".sqlite");
            Engine.Sql(path, "CREATE TABLE people (id INTEGER PRIMARY KEY, name TEXT)", "CREATE TABLE animals (id INTEGER)",
                "INSERT INTO people VALUES (1, 'Ann')", "INSERT INTO people VALUES (2, 'Bob')");
            return path;
        }

        [Fact]
        public void ASqliteSourceListsItsTablesAndATableItsColumns()
        {
            var connection = new Connection { Provider = Plugins.Provider("SQLite"), Name = "db", HostName = Sqlite() };

            var source = Assert.Single(DataSourceCollectionProvider.GetCollection(connection));
            var entities = DataEntityCollectionProvider.GetCollection(source);
            Assert.Equal(new[] { "animals", "people" }, entities.Select(e => e.Name));
            Assert.Equal(new[] { "id", "name" }, DataPropertyCollectionProvider.GetCollection(entities[1]).Select(p => p.Name));
        }

        [Fact]
        public void ModifyCancelledLeavesTheConnectionAsItWasAndConfirmedTakesItsEdits()
        {
            using (var engine = new Engine())
            {
                var connection = engine.File("Dialog", "people.csv");
                connection.Keys[DsvConnectionService.ColumnDelimiter] = ColumnDelimiter.Comma;
                Plugins.Entity(connection.Source, "people", ("Id", typeof(int), 0));
                var confirm = false;
                // As the delimited wizard edits what it is shown: the file, a key, a column.
                DialogDsv.Show = c =>
                {
                    var file = (FileConnection)c;
                    file.HostName = "other.csv";
                    file.Keys[DsvConnectionService.ColumnDelimiter] = ColumnDelimiter.Semicolon;
                    file.Source.Entities[0].Properties[0].Name = "Key";
                    return confirm;
                };

                Assert.False(ConnectionEditor.Edit(connection));
                Assert.Equal("people.csv", connection.HostName);
                Assert.Equal(ColumnDelimiter.Comma, connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter));
                Assert.Equal("Id", connection.Source.Entities.Single().Properties.Single().Name);

                confirm = true;
                Assert.True(ConnectionEditor.Edit(connection));
                Assert.Equal("other.csv", connection.HostName);
                Assert.Equal(ColumnDelimiter.Semicolon, connection.GetKey<ColumnDelimiter>(DsvConnectionService.ColumnDelimiter));
                Assert.Equal("Key", connection.Source.Entities.Single().Properties.Single().Name);
            }
        }
    }
}
