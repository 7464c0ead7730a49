/*
 * Graph of EntityNode vertices and EntityEdge edges used by the schema views. Besides ordering
 * nodes, it finds the set of edges needed to connect a group of nodes. It ignores edge direction
 * for this and joins the shortest paths between every pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Microsoft.Practices.Prism.Mvvm;

using QuikGraph;
using QuikGraph.Algorithms;
using QuikGraph.Algorithms.Search;
using QuikGraph.Algorithms.ShortestPath;
using QuikGraph.Algorithms.TopologicalSort;

namespace Inject.Models.Graphs
{
    public sealed class SchemaGraph : BidirectionalGraph<EntityNode, EntityEdge>
    {
        /// <summary>
        /// Reverse topological order. A graph with a cycle, such as two entities associated both
        /// ways or a self-association, has none, and keeps the order its nodes were added in.
        /// </summary>
        public IEnumerable<EntityNode> TopologicalSort()
        {
            var sort = new TopologicalSortAlgorithm<EntityNode, EntityEdge>(this);
            try
            {
                sort.Compute();
            }
            catch (NonAcyclicGraphException)
            {
                return this.Vertices.ToList();
            }
            return sort.SortedVertices.Reverse().ToList();
        }

        public IEnumerable<EntityEdge> GetCompletePath(List<EntityNode> nodes)
        {
            // The undirected copy lets a path run against an association's direction, such as from
            // A to B through an association from B to A.
            var graph = this.Edges.ToUndirectedGraph<EntityNode, EntityEdge>();
            var edges = new List<EntityEdge>();
            // Every ordered pair is tried, including a node with itself, so n nodes cost n squared
            // Dijkstra runs. Each edge appears once, in the order it was first found.
            foreach(var source in nodes)
            {
                foreach(var target in nodes)
                {
                    var path = GetShortestPath(graph, source, target);
                    if(path != null)
                    {
                        foreach(var edge in path)
                        {
                            if(edges.Contains(edge) == false)
                            {
                                edges.Add(edge);
                            }
                        }
                    }
                }
            }
            return edges;
        }

        private IEnumerable<EntityEdge> GetShortestPath(UndirectedGraph<EntityNode, EntityEdge> graph, EntityNode start, EntityNode end)
        {
            IEnumerable<EntityEdge> path;
            // Every edge weighs 1, so the shortest path is the one with the fewest associations.
            var evaluate = graph.ShortestPathsDijkstra(e => 1, start);
            var hasLink = evaluate(end, out path);
            return path;
        }
    }
}
