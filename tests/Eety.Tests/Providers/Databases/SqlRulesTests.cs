using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Eety.Tests.Application;
using Framework.Application.Data;
using Framework.Application.MsAccess;
using Framework.Application.Oracle;
using Framework.Application.SqlServer;
using Framework.Application.SqlServerCe;
using Inject.Models.Runtime;
using Xunit;
using TypeInfo = Inject.Models.Runtime.TypeInfo;

namespace Eety.Tests.Providers.Databases
{
    /// <summary>
    /// The rules of the servers that don't run here: names, paging, inserts and schema queries.
    /// </summary>
    public class SqlRulesTests
    {
        private static readonly IDataProperty Id = Db.Property("Id", typeof(int), true, true);
        private static readonly IDataProperty Name = Db.Property("Name", typeof(string));
        private static readonly IDataEntity Orders = Db.Entity(null, "Order Lines", "dbo", Id, Name);
        private static readonly IDataEntity Plain = Db.Entity(null, "Orders", null, Id, Name);

        [Fact]
        public void IdiomsQuoteNamesInTheServersStyle()
        {
            Assert.Equal("[dbo].[Order Lines].[Name]", new SqlServerProviderIdiom().NameFormatter.Format(Orders, Name));
            Assert.Equal("[Orders]", new SqlServerCeProviderIdiom().NameFormatter.Format(Plain));
            Assert.Equal("[Orders]", new MsAccessProviderIdiom().NameFormatter.Format(Plain));
            Assert.Equal("\"ORDERS\".\"NAME\"", new OracleProviderIdiom().NameFormatter.Format(Plain, Name));
        }

        private static string Page(IDataViewAdapter adapter, int start)
        {
            var query = adapter.GetType().GetMethod("GetSelectQuery", BindingFlags.NonPublic | BindingFlags.Instance);
            return (string)query.Invoke(adapter, new object[] { Plain, start, 10 });
        }

        [Fact]
        public void ViewsPageInTheServersSyntax()
        {
            Assert.Equal("SELECT TOP 10 * FROM [Orders]", Page(new SqlServerDataViewAdapter(Plain), 1));
            Assert.Equal("SELECT * FROM (SELECT TOP 30 *, ROW_NUMBER() OVER (ORDER BY (SELECT 1)) AS rnum FROM [Orders]) a WHERE rnum > 20", Page(new SqlServerDataViewAdapter(Plain), 20));
            Assert.Equal("SELECT TOP 10 * FROM [Orders]", Page(new SqlServerCeDataViewAdapter(Plain), 20));
            Assert.Equal("SELECT TOP 10 * FROM [Orders]", Page(new MsAccessDataViewAdapter(Plain), 20));
            Assert.Equal("SELECT * FROM \"ORDERS\" WHERE ROWNUM <=10", Page(new OracleDataViewAdapter(Plain), 1));
            var later = Page(new OracleDataViewAdapter(Plain), 20);
            Assert.Contains("ORDER BY \"ID\"", later);
            Assert.EndsWith("WHERE ROWNUM <= 20 + 10) \"_sd2_\" WHERE \"_sd2_\".RNUM > 20", later);
        }

        private static string Insert(IDbQueryBuilder builder)
        {
            return builder.BuildInsertStatement(new DbCommandAdapter(TriggerTask.Insert, new SqlCommand(), builder.Converter), Orders);
        }

        [Fact]
        public void InsertsLeaveTheIdentityToTheServerAndReadItInItsWay()
        {
            Assert.Equal("INSERT INTO [dbo].[Order Lines] ([Name]) VALUES (@0);SELECT SCOPE_IDENTITY();", Insert(new SqlServerQueryBuilder()));
            Assert.Equal("INSERT INTO [dbo].[Order Lines] ([Name]) VALUES (@0)", Insert(new SqlServerCeQueryBuilder()));
            Assert.Equal("INSERT INTO [dbo].[Order Lines] ([Name]) VALUES (@0)", Insert(new MsAccessQueryBuilder()));
            Assert.Equal("INSERT INTO \"DBO\".\"ORDER LINES\" (\"NAME\") VALUES (:0)", Insert(new OracleQueryBuilder()));
        }

        [Fact]
        public void CreatedTablesTakeTheServersIdentityColumn()
        {
            var entity = new DataEntity { Name = "Orders", Identifier = "Orders", IdentityOn = true };
            entity.Properties.Add(new DataProperty { Name = "Id", Identifier = "Id", IsPrimaryKey = true, AutoIncrement = true, TypeInfo = TypeInfo.Create(typeof(int)) });

            Assert.StartsWith("CREATE TABLE [Orders] (\n[Id] INT IDENTITY(1,1) NOT NULL\n", new SqlServerQueryBuilder().BuildCreateStatement(entity));
            Assert.StartsWith("CREATE TABLE [Orders] (\n[Id] INT IDENTITY(1,1) NOT NULL\n", new SqlServerCeQueryBuilder().BuildCreateStatement(entity));
            Assert.StartsWith("CREATE TABLE [Orders] (\n[Id] COUNTER NOT NULL\n", new MsAccessQueryBuilder().BuildCreateStatement(entity));

            // A foreign key's columns are quoted on both sides.
            var source = new DataSource();
            source.Entities.Add(entity);
            var lines = new DataEntity { Name = "Lines", Identifier = "Lines" };
            lines.Properties.Add(new DataProperty { Name = "Order Id", Identifier = "Order Id", IsNullable = true, TypeInfo = TypeInfo.Create(typeof(int)) });
            source.Entities.Add(lines);
            var association = new DataAssociation { Identifier = "FK Lines", SourceName = "Lines", TargetName = "Orders" };
            lines.Associations.Add(association);
            association.References.Add(new DataReference { SourceName = "Order Id", TargetName = "Id" });
            Assert.Contains(",CONSTRAINT FK_Lines FOREIGN KEY ([Order Id]) REFERENCES [Orders] ([Id])\n", new SqlServerQueryBuilder().BuildCreateStatement(lines));
        }

        [Fact]
        public void AddedColumnsTakeOneAddClauseEachWithNoParentheses()
        {
            var entity = new DataEntity { Name = "Orders", Identifier = "Orders" };
            entity.Properties.Add(new DataProperty { Name = "A", Identifier = "A", IsNullable = true, TypeInfo = TypeInfo.Create(typeof(int)) });
            entity.Properties.Add(new DataProperty { Name = "B", Identifier = "B", IsNullable = true, TypeInfo = TypeInfo.Create(typeof(int)) });

            Assert.Equal("ALTER TABLE [Orders] ADD [A] INT NULL,\nADD [B] INT NULL;", new SqlServerQueryBuilder().BuildAddColumnStatement(entity));
        }

        private static IDataComposition Composition(IDataEntity source, IDataProperty from, IDataEntity target, IDataProperty to)
        {
            var reference = Fake<IDataReference>.Of(m => m == "GetSource" ? from : m == "GetTarget" ? to : null);
            return Fake<IDataComposition>.Of(m => m == "GetSource" ? source : m == "GetTarget" ? target : m == "get_SourceName" ? source.Name
                : m == "get_TargetName" ? target.Name : m == "GetReferences" ? new List<IDataReference> { reference } : (object)null);
        }

        [Fact]
        public void ChainedCompositionsJoinEachTableOnce()
        {
            var lines = Db.Entity(null, "OrderLines", null);
            var customers = Db.Entity(null, "Customers", null);
            var compositions = new List<IDataComposition>
            {
                Composition(lines, Db.Property("OrderId", typeof(int)), Plain, Id),
                Composition(Plain, Db.Property("CustomerId", typeof(int)), customers, Id)
            };
            var entity = Fake<IDataCompositeEntity>.Of(m => m == "GetCompositions" ? compositions : null);

            Assert.Equal("[OrderLines] INNER JOIN [Orders] ON [OrderLines].[OrderId] = [Orders].[Id] INNER JOIN [Customers] ON [Orders].[CustomerId] = [Customers].[Id]",
                new SqlServerProviderIdiom().JoinFormatter.Format(entity));
        }

        [Fact]
        public void FileDatabasesListThemselvesAndTheFetchQueriesAreShipped()
        {
            var connection = Db.Connection("System.Data.SqlServerCe", "orders.sdf", name: "orders");
            Assert.Equal("orders", new SqlServerCeSchemaAdapter().GetSchema(connection, DbCollectionType.Databases).Rows[0]["Name"]);
            Assert.Equal("orders", new MsAccessSchemaAdapter().GetSchema(connection, DbCollectionType.Databases).Rows[0]["Name"]);

            foreach (var type in new[] { typeof(SqlServerSchemaAdapter), typeof(SqlServerCeSchemaAdapter), typeof(MsAccessSchemaAdapter) })
            {
                // The connection controls are WPF types, which Mono can't load.
                Type[] types;
                try { types = type.Assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                var resources = types.Single(t => t != null && t.Name == "Resources");
                foreach (var property in resources.GetProperties(BindingFlags.NonPublic | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
                    Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);
            }
        }
    }
}
