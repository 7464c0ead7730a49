/*
 * Wraps a DataAssociation as a QuikGraph edge between two EntityNode vertices and takes its Uid
 * and Name from the association. The two-argument constructor creates fresh nodes for the
 * association's source and target. These equal any existing node of the same entity, since
 * EntityNode compares by entity.
 */
using System;
using System.Xml.Serialization;

using QuikGraph;

using Inject.Models.Runtime;

namespace Inject.Models.Graphs
{
    public interface IEntityEdge
    {
        Guid Uid { get; }

        String Name { get; }
    }

    public class EntityEdge : Edge<EntityNode>, IEntityEdge
    {
        private readonly DataAssociation _Association;

        public DataAssociation Association { get { return _Association; } }

        public Guid Uid { get { return this.Association.Uid; } }
        [XmlAttribute("Name")]
        public String Name { get { return this.Association.Name; } }

        public EntityEdge(SchemaGraph graph, DataAssociation association, EntityNode source, EntityNode target) : base(source, target)
        {
            _Association = association;
        }

        public EntityEdge(SchemaGraph graph, DataAssociation association) : this(graph, association, new EntityNode(graph, association.Source), new EntityNode(graph, association.Target)) { }
    }
}
