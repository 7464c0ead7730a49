/*
 * Presents one DataEntity as a vertex of a SchemaGraph, with a PropertyLine for each entity
 * property. Its context menu has an Expand Node command that pulls the entity's association
 * targets into the graph. Nodes compare equal when their entities' hash codes match, so
 * ContainsVertex finds a fresh node for an entity already shown, and that node is not added again.
 * Once Expanded is set, the command is disabled; it is set either through the three-argument
 * constructor or after an expand.
 */
using System;
using System.Windows;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;

using Framework.Collections;
using Framework.Presentation;
using Framework.Interactivity;

using Inject.Models.Runtime;

namespace Inject.Models.Graphs
{
    public interface IEntityNode
    {
        CommandItemCollection<Object> ContextMenu { get; }
        ObservableList<PropertyLine> Properties { get; }
        DataEntity Entity { get; }
    }

    public class EntityNode : GraphElement<DataEntity>, IEntityNode
    {
        private readonly SchemaGraph _Graph;
        private readonly ObservableList<PropertyLine> _Properties;
        private readonly DelegateCommand<Object> _ExpandNodeCommand;
        protected Boolean Expanded { get; set; }
        protected SchemaGraph Graph { get { return _Graph; } }
        public DataEntity Entity { get { return this.Item; } }
        public ObservableList<PropertyLine> Properties { get { return _Properties; } }
        public System.Windows.Input.ICommand ExpandNodeCommand { get { return _ExpandNodeCommand; } }
        /// <summary>
        /// A new collection is built on every read, so its items are not kept between reads.
        /// </summary>
        public virtual CommandItemCollection<Object> ContextMenu { get { return BuildContextMenu(); } }

        /// <summary>
        /// The two-argument constructor runs first, so Expanded is set after the properties are
        /// built.
        /// </summary>
        public EntityNode(SchemaGraph graph, DataEntity entity, Boolean expanded) : this(graph, entity) 
        {
            this.Expanded = expanded;
        }

        public EntityNode(SchemaGraph graph, DataEntity entity) : base(entity)
        {
            _ExpandNodeCommand = new DelegateCommand<Object>(OnExpandNode, CanExpandNode);
            _Graph = graph;
            _Properties = new ObservableList<PropertyLine>();
            Build();
        }

        private void Build()
        {
            foreach (var property in this.Item.Properties)
            {
                this.Properties.Add(new PropertyLine(this, property));
            }
        }

        protected virtual CommandItemCollection<Object> BuildContextMenu()
        {
            var menu = new CommandItemCollection<Object>();

            menu.Add(new CommandItem<Object>("_Expand Node", AssemblyPackUris.Btn16x16ExpandNodeUri, ExpandNodeCommand, null));

            return menu;
        }

        /// <summary>
        /// A target already in the graph gets neither a vertex nor an edge. For example, if A and B
        /// are both present, expanding A draws no A to B link.
        /// </summary>
        private void OnExpandNode(Object current)
        {
            foreach(var association in this.Item.Associations)
            {
                var target = new EntityNode(this.Graph, association.Target);
                if (this.Graph.ContainsVertex(target) == false)
                {
                    this.Graph.AddVertex(target);
                    this.Graph.AddEdge(new EntityEdge(this.Graph, association, this, target));
                }
            }
            this.Expanded = true;
            this.ExpandNodeCommand.RaiseCanExecuteChanged<Object>();
        }

        private Boolean CanExpandNode(Object current)
        {
            return this.Expanded == false;
        }

        public override string ToString()
        {
            return Item.ToString();
        }

        public override bool Equals(object obj)
        {
            var item = obj as EntityNode;
            if(item == null)
            {
                return false;
            }
            // The other node's GetHashCode returns its entity's hash, so this compares the two
            // entities' hash codes.
            return this.Item.GetHashCode() == item.GetHashCode();
        }

        public override int GetHashCode()
        {
            return this.Item.GetHashCode();
        }
    }
}
