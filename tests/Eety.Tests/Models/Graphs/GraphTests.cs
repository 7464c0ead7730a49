using System.Linq;
using Inject.Models.Graphs;
using Inject.Models.Runtime;
using Xunit;

namespace Eety.Tests.Models.Graphs
{
    public class GraphTests
    {
        private static DataEntity Entity(DataSource source, string name, params string[] targets)
        {
            var entity = new DataEntity { Name = name, Identifier = name };
            foreach (var target in targets)
                entity.Associations.Add(new DataAssociation { Name = name + target, SourceName = name, TargetName = target });
            source.Entities.Add(entity);
            return entity;
        }

        [Fact]
        public void DataSourceGraphOrdersEntitiesByAssociationLeavingOutViewsAndLoops()
        {
            var source = new DataSource();
            Entity(source, "Customers", "Customers");
            Entity(source, "Lines", "Orders", "Missing");
            Entity(source, "Orders", "Customers", "Customers");
            var view = Entity(source, "Totals", "Orders");
            view.CanInsert = view.CanUpdate = view.CanDelete = false;

            var graph = new DataSourceGraph(source);

            Assert.Equal(new[] { "Lines", "Orders", "Customers" }, graph.TopologicalSort(true, false).Select(e => e.Name));
            Assert.Equal(new[] { "Customers", "Orders", "Lines" }, graph.TopologicalSort(false, true).Select(e => e.Name));
            Assert.Equal(2, graph.EdgeCount);
        }

        [Fact]
        public void SchemaGraphJoinsEntitiesAlongTheShortestAssociationPaths()
        {
            var source = new DataSource();
            var customers = Entity(source, "Customers");
            var orders = Entity(source, "Orders", "Customers");
            var lines = Entity(source, "Lines", "Orders");
            var graph = new SchemaGraph();
            graph.AddVerticesAndEdgeRange(new[] { orders, lines }.SelectMany(e => e.Associations).Select(a => new EntityEdge(graph, a)));

            var ends = graph.TopologicalSort().Where(n => n.Entity != orders).ToList();

            Assert.Equal(new[] { "Customers", "Lines" }, ends.Select(n => n.Entity.Name));
            Assert.Equal(new[] { "OrdersCustomers", "LinesOrders" }, graph.GetCompletePath(ends).Select(e => e.Name).OrderByDescending(n => n));

            // An association back makes a cycle: the nodes keep their order.
            customers.Associations.Add(new DataAssociation { Name = "CustomersOrders", SourceName = "Customers", TargetName = "Orders" });
            graph.AddEdge(new EntityEdge(graph, customers.Associations.Single()));
            Assert.Equal(graph.Vertices, graph.TopologicalSort());
        }
    }
}
