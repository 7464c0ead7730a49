// Stand-in for GraphSharp's vertex control: shows one vertex of a GraphLayout.
using System.Windows.Controls;

namespace GraphSharp.Controls
{
    public class VertexControl : ContentControl
    {
        public VertexControl(object vertex)
        {
            Vertex = vertex;
            Content = vertex;
        }

        public object Vertex { get; }
    }
}
