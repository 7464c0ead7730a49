/*
 * A directed graph of transform targets that can be put in topological order.
 */
using QuikGraph;
using QuikGraph.Algorithms.TopologicalSort;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Inject.Models.Runtime
{
  public sealed class TransformGraph<TTarget> : BidirectionalGraph<TTarget, Edge<TTarget>>
  {
    public IList<TTarget> TopologicalSort(Boolean reverse)
    {
      var sort = new TopologicalSortAlgorithm<TTarget, Edge<TTarget>>(this);

      sort.Compute();

      // Without reverse, each edge's source comes before its target; reverse puts targets first.
      // QuikGraph throws when the graph has a cycle.
      return reverse ? sort.SortedVertices.Reverse().ToList() : sort.SortedVertices;
    }
  }
}
