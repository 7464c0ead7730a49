/*
 * Schema graph layout control that skips layout until at least one vertex control exists.
 */
using GraphSharp.Controls;
using QuikGraph;

namespace Inject.Models.Graphs
{
    public class SchemaLayout : GraphLayout<EntityNode, EntityEdge, SchemaGraph>
    {
        protected override bool CanLayout { get { return _vertexControls.Count != 0; } }
    }
}
