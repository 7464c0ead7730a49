using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CommonServiceLocator;
using Eety.Tests.Providers.Plugins;
using Eety.Tests.Runtime;
using Inject.Models.Runtime;
using Inject.Modules.Compiler.Presentation;
using Inject.Providers;
using Xunit;

namespace Eety.Tests.Modules.Compiler
{
    /// <summary>
    /// A connection's data tree as its nodes read it (under Mono the nodes themselves can't be
    /// built: their menus hold WPF types): a source's entities and an entity's properties from the
    /// provider's schema, and an entity's first rows through the table preview's view model.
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

        private static object[][] Rows(DataView view)
        {
            return view.Cast<DataRowView>().Select(r => r.Row.ItemArray).ToArray();
        }

        /// <summary>
        /// The adapters hand their rows on through DataTable.AsDataView, which Mono doesn't
        /// implement (PlatformNotSupportedException): the previews run on .NET Framework only.
        /// </summary>
        private static bool Mono
        {
            get { return Type.GetType("Mono.Runtime") != null; }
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
        public void ASqliteEntityPreviewsItsRows()
        {
            if (Mono)
                return;
            var connection = new Connection { Provider = Plugins.Provider("SQLite"), Name = "db", HostName = Sqlite() };
            var source = Assert.Single(DataSourceCollectionProvider.GetCollection(connection));
            var people = DataEntityCollectionProvider.GetCollection(source).Single(e => e.Name == "people");

            var preview = new TableDataViewModel(people);
            Assert.Equal("people", preview.Title);
            Assert.Equal(new[] { new object[] { 1L, "Ann" }, new object[] { 2L, "Bob" } }, Rows(preview.Rows));
        }

        [Fact]
        public void ADelimitedEntityPreviewsItsFirstRowsUnderItsHeader()
        {
            if (Mono)
                return;
            var path = Path(".csv");
            File.WriteAllText(path, "Id,Name\r\n" + string.Concat(Enumerable.Range(1, TableDataViewModel.Limit + 1).Select(i => i + ",n" + i + "\r\n")));
            var connection = new FileConnection { Provider = Plugins.Provider("Delimited Text File"), Name = "people", HostName = path, SchemaOnFirsRow = true };
            var source = Assert.Single(DataSourceCollectionProvider.GetCollection(connection));
            var entity = Plugins.Entity(source, "People", ("Id", typeof(int), 0), ("Name", typeof(string), 0));

            var rows = Rows(new TableDataViewModel(entity).Rows);
            Assert.Equal(TableDataViewModel.Limit, rows.Length);
            Assert.Equal(new[] { new object[] { 1, "n1" }, new object[] { 2, "n2" } }, rows.Take(2));
        }
    }
}
