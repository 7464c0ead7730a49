// Stand-in for GraphSharp's graph layout control: one VertexControl per vertex of Graph, placed
// on a circle when CanLayout, with a line drawn for each edge; rebuilt when the graph changes.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuikGraph;

namespace GraphSharp.Controls
{
    public class GraphLayout<TVertex, TEdge, TGraph> : Canvas
        where TVertex : class
        where TEdge : IEdge<TVertex>
        where TGraph : class, IBidirectionalGraph<TVertex, TEdge>
    {
        public static readonly DependencyProperty GraphProperty = DependencyProperty.Register(
            "Graph", typeof(TGraph), typeof(GraphLayout<TVertex, TEdge, TGraph>), new PropertyMetadata(null, OnGraphChanged));

        protected readonly Dictionary<TVertex, VertexControl> _vertexControls = new Dictionary<TVertex, VertexControl>();

        public TGraph Graph
        {
            get { return (TGraph)GetValue(GraphProperty); }
            set { SetValue(GraphProperty, value); }
        }

        protected virtual bool CanLayout
        {
            get { return true; }
        }

        static void OnGraphChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var layout = (GraphLayout<TVertex, TEdge, TGraph>)d;
            layout.Watch(e.OldValue as TGraph, false);
            layout.Watch(e.NewValue as TGraph, true);
            layout.Relayout();
        }

        void Watch(TGraph graph, bool subscribe)
        {
            var vertices = graph as IMutableVertexSet<TVertex>;
            var edges = graph as IMutableEdgeListGraph<TVertex, TEdge>;
            if (vertices != null)
            {
                vertices.VertexAdded -= OnVertexChanged;
                vertices.VertexRemoved -= OnVertexChanged;
                if (subscribe)
                {
                    vertices.VertexAdded += OnVertexChanged;
                    vertices.VertexRemoved += OnVertexChanged;
                }
            }
            if (edges != null)
            {
                edges.EdgeAdded -= OnEdgeChanged;
                edges.EdgeRemoved -= OnEdgeChanged;
                if (subscribe)
                {
                    edges.EdgeAdded += OnEdgeChanged;
                    edges.EdgeRemoved += OnEdgeChanged;
                }
            }
        }

        void OnVertexChanged(TVertex vertex)
        {
            Relayout();
        }

        void OnEdgeChanged(TEdge edge)
        {
            InvalidateVisual();
        }

        public void Relayout()
        {
            Children.Clear();
            _vertexControls.Clear();
            var graph = Graph;
            if (graph != null)
            {
                foreach (var vertex in graph.Vertices)
                {
                    var control = new VertexControl(vertex);
                    _vertexControls.Add(vertex, control);
                    Children.Add(control);
                }
            }
            if (CanLayout)
            {
                double radius = Math.Max(100, _vertexControls.Count * 40);
                int i = 0;
                foreach (var control in _vertexControls.Values)
                {
                    double angle = 2 * Math.PI * i++ / _vertexControls.Count;
                    SetLeft(control, radius + radius * Math.Cos(angle));
                    SetTop(control, radius + radius * Math.Sin(angle));
                }
            }
            InvalidateVisual();
        }

        protected override void OnChildDesiredSizeChanged(UIElement child)
        {
            base.OnChildDesiredSizeChanged(child);
            InvalidateVisual();
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            var graph = Graph;
            if (graph == null)
                return;
            var pen = new Pen(Brushes.Gray, 1);
            foreach (var edge in graph.Edges)
            {
                VertexControl source, target;
                if (_vertexControls.TryGetValue(edge.Source, out source) && _vertexControls.TryGetValue(edge.Target, out target))
                    dc.DrawLine(pen, Center(source), Center(target));
            }
        }

        static Point Center(VertexControl control)
        {
            double left = GetLeft(control), top = GetTop(control);
            return new Point((double.IsNaN(left) ? 0 : left) + control.DesiredSize.Width / 2,
                (double.IsNaN(top) ? 0 : top) + control.DesiredSize.Height / 2);
        }
    }
}
