using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Eety.Tests.Application;
using Framework.Application.Data;
using Xunit;

namespace Eety.Tests.Providers.Databases
{
    /// <summary>
    /// What the provider halves ask of a server's framework half: the schema fetch their schema
    /// providers read, and rows written and read through their entity service's adapter.
    /// </summary>
    public abstract class ServerTests : IDisposable
    {
        private static readonly string[] Drop = { "DROP TABLE IF EXISTS eety_child", "DROP TABLE IF EXISTS eety_parent" };
        private readonly string _Invariant;
        private readonly string _ConnectionString;
        private readonly string _Schema;
        protected readonly IDataSource Source;

        protected abstract IDbSchemaAdapter Adapter { get; }

        protected abstract IDataEntityService Service { get; }

        /// <summary>
        /// The column of the column rows that flags the primary key.
        /// </summary>
        protected abstract string KeyColumn { get; }

        /// <summary>
        /// Null (and the test passed over) when the server's settings are missing outside CI.
        /// </summary>
        protected ServerTests(string invariant, DbConnectionStringBuilder settings, string hostKey, string userKey, string schema, params string[] create)
        {
            if (settings == null)
                return;
            _Invariant = invariant;
            _ConnectionString = settings.ConnectionString;
            _Schema = schema;
            object password, database;
            settings.TryGetValue("Password", out password);
            var name = settings.TryGetValue("Database", out database) ? (string)database : "main";
            Source = Db.Source(Db.Connection(invariant, (string)settings[hostKey], userKey == null ? null : (string)settings[userKey], (string)password), name);
            Run(Drop.Concat(create).Concat(new[] { "INSERT INTO eety_parent (id, name) VALUES (1, 'p')" }).ToArray());
        }

        public void Dispose()
        {
            if (Source != null)
                Run(Drop);
        }

        protected DbConnection Open()
        {
            var connection = DbProviderFactories.GetFactory(_Invariant).CreateConnection();
            connection.ConnectionString = _ConnectionString;
            connection.Open();
            return connection;
        }

        private void Run(string[] statements)
        {
            using (var connection = Open())
                Db.Execute(connection, statements);
        }

        private static List<DataRow> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().ToList();
        }

        /// <summary>
        /// Checks on a provider's own extra columns.
        /// </summary>
        protected virtual void CheckColumns(Dictionary<string, DataRow> columns)
        {
        }

        [Fact]
        public void SchemaFetchFindsTheDatabaseTablesColumnsKeysAndForeignKeys()
        {
            if (Source == null)
                return;
            var adapter = Adapter;
            Assert.Contains(Rows(adapter.GetSchema(Source.GetConnection(), DbCollectionType.Databases)), r => Source.Name.Equals(r[adapter.DatabaseNameColumn]));
            var tables = Rows(adapter.GetSchema(Source, DbCollectionType.Tables)).Select(r => r[adapter.TableNameColumn]).ToList();
            Assert.Contains("eety_parent", tables);
            Assert.Contains("eety_child", tables);

            var child = Db.Entity(Source, "eety_child", _Schema);
            var columns = Rows(adapter.GetSchema(child, DbCollectionType.Columns)).ToDictionary(r => (string)r[adapter.ColumnNameColumn]);
            Assert.Equal(new[] { "id", "note", "parent_id" }, columns.Keys.OrderBy(k => k));
            Assert.Equal(true, columns["id"][KeyColumn]);
            Assert.NotEqual(true, columns["note"][KeyColumn]);
            CheckColumns(columns);

            var key = Assert.Single(Rows(adapter.GetSchema(child, DbCollectionType.ForeignColumns)));
            Assert.Equal(new object[] { "eety_child", "parent_id", "eety_parent", "id" },
                new[] { key["TABLE_NAME"], key["FKEY_FROM_COLUMN"], key["FKEY_TO_TABLE"], key["FKEY_TO_COLUMN"] });
            Assert.Contains(Rows(adapter.GetSchema(Source, DbCollectionType.ForeignKeys)), r => r["CONSTRAINT_NAME"].Equals(key["CONSTRAINT_NAME"]));
        }

        /// <summary>
        /// A name quoted for the server's DDL.
        /// </summary>
        protected virtual string Quote(string name) => "\"" + name + "\"";

        [Fact]
        public void SchemaFetchTakesATableNameWithAQuote()
        {
            if (Source == null)
                return;
            var name = "o'rders";
            Run(new[] { "CREATE TABLE " + Quote(name) + " (id INT PRIMARY KEY, parent_id INT, FOREIGN KEY (parent_id) REFERENCES eety_parent (id))" });
            try
            {
                var adapter = Adapter;
                var orders = Db.Entity(Source, name, _Schema);
                var columns = Rows(adapter.GetSchema(orders, DbCollectionType.Columns)).ToDictionary(r => (string)r[adapter.ColumnNameColumn]);
                Assert.Equal(new[] { "id", "parent_id" }, columns.Keys.OrderBy(k => k));
                Assert.Equal(true, columns["id"][KeyColumn]);
                var key = Assert.Single(Rows(adapter.GetSchema(orders, DbCollectionType.ForeignColumns)));
                Assert.Equal(new object[] { name, "eety_parent" }, new[] { key["TABLE_NAME"], key["FKEY_TO_TABLE"] });
            }
            finally
            {
                Run(new[] { "DROP TABLE " + Quote(name) });
            }
        }

        [Fact]
        public void AdapterWritesRowsTakingTheServerKeyAndReadsThemBack()
        {
            if (Source == null)
                return;
            var id = Db.Property("id", typeof(int), true, true);
            var parent = Db.Property("parent_id", typeof(int));
            var note = Db.Property("note", typeof(string));
            var entity = Db.Entity(Source, "eety_child", _Schema, id, parent, note);
            var set = new ItemSet(entity.EntityUid, new[] { id.PropertyUid });
            var adapter = Service.CreateAdapter(Fake<IDataContext<Guid>>.Of(m => m == "get_Item" ? set : null), entity);
            Func<string, IItem> create = text =>
            {
                var item = set.Create();
                item[parent.PropertyUid] = 1;
                item[note.PropertyUid] = text;
                return item;
            };
            IItem a = create("a"), b = create("b"), c = create("c");

            adapter.Insert(new[] { a, b, c });
            Assert.IsType<int>(a[id.PropertyUid]);
            Assert.Equal((int)a[id.PropertyUid] + 1, b[id.PropertyUid]);
            b[note.PropertyUid] = "bb";
            adapter.Update(new[] { b });
            adapter.Delete(new[] { a });
            adapter.Delete(item => item[note.PropertyUid].Equals("c"));

            var read = new List<IItem>();
            adapter.DataReceived += item => { if (item != null) read.Add(item); };
            adapter.Select(item => item[parent.PropertyUid].Equals(1));
            var row = Assert.Single(read);
            Assert.Equal(new[] { b[id.PropertyUid], "bb" }, new[] { row[id.PropertyUid], row[note.PropertyUid] });

            Service.CreateDataManipulation(entity).Delete();
            read.Clear();
            adapter.Select(null);
            Assert.Empty(read);
        }
    }
}
