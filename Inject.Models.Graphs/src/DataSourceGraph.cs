/*
 * Builds a directed graph of a data source's non-view entities, with one edge per distinct
 * association between them, and returns the entities in dependency order. Construction only keeps
 * the data source. The graph stays empty until TopologicalSort is called with rebuild set, which
 * clears it and fills it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QuikGraph;
using QuikGraph.Algorithms;
using QuikGraph.Algorithms.TopologicalSort;

using Inject.Models.Runtime;

namespace Inject.Models.Graphs
{
    public sealed class DataSourceGraph : BidirectionalGraph<DataEntity, DataAssociation>
    {
        private readonly DataSource _Source;

        private DataSource Source { get { return _Source; } }

        public DataSourceGraph(DataSource source) 
        {
            _Source = source;
        }

        private void Build()
        {
            this.Clear();
            var uniqueEntities = Source.Entities.Where(e => e.IsView == false);
            foreach(var entity in uniqueEntities)
            {
                this.AddVertex(entity);
            }
            foreach (var v in uniqueEntities)
            {
                foreach (var association in v.Associations)
                {
                    // Self-associations are skipped. The target must match exactly one vertex by
                    // identifier. A second association with the same source and target names adds
                    // no edge.
                    if (association.SourceName != association.TargetName)
                    {
                        if (this.Vertices.Count(target => target.Identifier == association.TargetName) == 1)
                        {
                            if (this.Edges.Any(e => e.SourceName == association.SourceName && e.TargetName == association.TargetName) == false)
                            {
                                this.AddEdge(association);
                            }
                        }
                    }
                }
            }
        }

        public IList<DataEntity> TopologicalSort(Boolean rebuild, Boolean reverse)
        {
            if (rebuild == true)
            {
                Build();
            }
            // A cycle of two or more entities makes Compute throw NonAcyclicGraphException, which
            // is not caught here.
            var sort = new TopologicalSortAlgorithm<DataEntity, DataAssociation>(this);
            sort.Compute();
            if (reverse == false)
            {
                return sort.SortedVertices;
            }
            else
            {
                return sort.SortedVertices.Reverse().ToList();
            }
        }
    }
}
