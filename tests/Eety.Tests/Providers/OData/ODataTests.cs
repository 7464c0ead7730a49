using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Eety.Tests.Application;
using Eety.Tests.Providers.Databases;
using Framework.Application.Data;
using Framework.Application.OData;
using Xunit;

namespace Eety.Tests.Providers.OData
{
    public class ODataTests : IDisposable
    {
        private const string Metadata = @"<?xml version=""1.0"" encoding=""utf-8""?>
<edmx:Edmx Version=""4.0"" xmlns:edmx=""http://docs.oasis-open.org/odata/ns/edmx""><edmx:DataServices>
<Schema Namespace=""Shop"" xmlns=""http://docs.oasis-open.org/odata/ns/edm"">
<EntityType Name=""Customer""><Key><PropertyRef Name=""Id""/></Key><Property Name=""Id"" Type=""Edm.Int32"" Nullable=""false""/><Property Name=""Name"" Type=""Edm.String"" MaxLength=""40""/></EntityType>
<EntityType Name=""Order""><Key><PropertyRef Name=""Id""/></Key><Property Name=""Id"" Type=""Edm.Int32"" Nullable=""false""/><Property Name=""CustomerId"" Type=""Edm.Int32"" Nullable=""false""/>
<NavigationProperty Name=""Customer"" Type=""Shop.Customer"" Nullable=""false""><ReferentialConstraint Property=""CustomerId"" ReferencedProperty=""Id""/></NavigationProperty></EntityType>
<EntityContainer Name=""Container""><EntitySet Name=""Customers"" EntityType=""Shop.Customer""/>
<EntitySet Name=""Orders"" EntityType=""Shop.Order""><NavigationPropertyBinding Path=""Customer"" Target=""Customers""/></EntitySet></EntityContainer>
</Schema></edmx:DataServices></edmx:Edmx>";

        private readonly HttpListener _Listener = new HttpListener();
        private readonly string _Url;
        private string _Query;
        private readonly List<int> _Pages = new List<int>();

        /// <summary>
        /// A small OData v4 service on a free loopback port: its metadata and the Customers feed.
        /// </summary>
        public ODataTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _Url = string.Format("http://127.0.0.1:{0}/", ((IPEndPoint)probe.LocalEndpoint).Port);
            probe.Stop();
            _Listener.Prefixes.Add(_Url);
            _Listener.Start();
            Task.Run(() =>
            {
                while (_Listener.IsListening)
                {
                    var context = _Listener.GetContext();
                    var metadata = context.Request.Url.AbsolutePath == "/$metadata";
                    if (!metadata)
                        _Query = Uri.UnescapeDataString(context.Request.Url.Query);
                    // /Pages?p=N serves a feed of three pages of one customer each; page 2 answers late.
                    var page = context.Request.Url.AbsolutePath == "/Pages" ? int.Parse(context.Request.QueryString["p"]) : 0;
                    if (page > 0)
                        _Pages.Add(page);
                    if (page == 2)
                        Thread.Sleep(500);
                    var entries = page > 0 ? "{\"Id\":" + page + ",\"Name\":\"Ann\"}]" + (page < 3 ? ",\"@odata.nextLink\":\"" + _Url + "Pages?p=" + (page + 1) + "\"" : "")
                        : "{\"Id\":1,\"Name\":\"Ann\"},{\"Id\":2,\"Name\":\"Bob\"}]";
                    var body = Encoding.UTF8.GetBytes(metadata ? Metadata : "{\"@odata.context\":\"" + _Url
                        + "$metadata#Customers\",\"value\":[" + entries + "}");
                    context.Response.ContentType = metadata ? "application/xml" : "application/json;odata.metadata=minimal";
                    context.Response.AddHeader("OData-Version", "4.0");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            _Listener.Close();
        }

        [Fact]
        public void EntitySetsAreDiscoveredAndEntriesReadFromTheFeed()
        {
            var connection = Db.Connection("System.Data.OData", _Url);
            Assert.True(new ODataConnectionService().IsAvailable(connection));
            var shop = Assert.Single(new ODataSchema().GetSchema(connection));
            var customers = shop.Tables["Customers"];
            Assert.Equal(new[] { "Customers", "Orders" }, shop.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal(new object[] { typeof(int), 40 }, new object[] { customers.Columns["Id"].DataType, customers.Columns["Name"].MaxLength });
            Assert.Same(customers.Columns["Id"], Assert.Single(customers.PrimaryKey));
            Assert.Same(customers, shop.Relations["Customer"].ParentTable);
            Assert.Same(shop.Tables["Orders"].Columns["CustomerId"], Assert.Single(shop.Relations["Customer"].ChildColumns));

            var id = Db.Property("Id", typeof(int));
            var name = Db.Property("Name", typeof(string));
            var entity = Db.Entity(Db.Source(connection, "Container"), "Customers", null, id, name);
            var items = new ItemSet(entity.EntityUid, new[] { id.PropertyUid });
            var adapter = new ODataEntityService().CreateAdapter(Fake<IDataContext<Guid>>.Of(m => m == "get_Item" ? items : null), entity);
            var read = new List<IItem>();
            adapter.DataReceived += item => { if (item != null) read.Add(item); };
            adapter.Select(item => (int)item["Id"] > 1);
            Assert.Equal("?$filter=(Id gt 1)", _Query);
            Assert.Equal(new object[] { 1, "Ann", 2, "Bob" }, read.SelectMany(i => new[] { i[id.PropertyUid], i[name.PropertyUid] }));
        }

        [Fact]
        public void AViewPageAfterTheFirstSkipsTheRowsBeforeIt()
        {
            var connection = Db.Connection("System.Data.OData", _Url);
            var entity = Db.Entity(Db.Source(connection, "Container"), "Customers", null, Db.Property("Id", typeof(int)), Db.Property("Name", typeof(string)));

            // The request is sent before the rows become a view; Mono has no AsDataView, so only the
            // query is checked.
            Record.Exception(() => new ODataEntityService().CreateDataView(entity).Select(21, 10));
            Assert.Equal("?$top=10&$skip=20", _Query);
        }

        [Fact]
        public void AReaderStoppedEarlyReadsNoFurtherPages()
        {
            using (var reader = new ODataReader(new Uri(_Url + "Pages?p=1"), new CancellationTokenSource()))
                Assert.Equal(1, reader.First().Properties.Single(p => p.Name == "Id").Value);

            Assert.DoesNotContain(3, _Pages);
        }

        [Fact]
        public void ThePlugInListsTheServiceAndItsEntitySetsAsReadOnlyEntities()
        {
            var connection = new Inject.Models.Runtime.Connection { Provider = Plugins.Plugins.Provider("OData"), HostName = _Url };
            var source = Assert.Single(Inject.Providers.DataSourceCollectionProvider.GetCollection(connection));
            Inject.Providers.DataSourceSchemaProvider.GetSchema(source);

            Assert.Equal(new[] { "Customers", "Orders" }, source.Entities.Select(e => e.Name));
            Assert.All(source.Entities, e => Assert.False(e.CanInsert || e.CanUpdate || e.CanDelete));
            var orders = source.Entities[1];
            Assert.Equal(new object[] { "Id", typeof(int), true }, new object[] { orders.Properties[0].Name, orders.Properties[0].PropertyType, orders.Properties[0].IsPrimaryKey });
            var reference = Assert.Single(Assert.Single(orders.Associations).References);
            Assert.Equal(new[] { "CustomerId", "Id" }, new[] { reference.SourceName, reference.TargetName });
        }
    }
}
