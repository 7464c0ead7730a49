/*
 * Shows the neighbourhood of one entity: the entity itself, the targets of its associations, and
 * every entity with an association pointing back at it. The base class builds the graph lazily on
 * the first read of Graph. OnAddComposite turns the nodes with checked properties into a new
 * composite entity, joined along the shortest connecting associations. It then registers that
 * entity with the data source and with its connection's definitions.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;

using Framework.Presentation;
using Framework.Interactivity;

using Inject.Models.Graphs.Properties;

namespace Inject.Models.Graphs.Presentation
{
    public class DataEntityGraphViewModel : SchemaGraphViewModel<Runtime.DataEntity>
    {
        private readonly DelegateCommand<Object> _AddCompositeCommand;
        public System.Windows.Input.ICommand AddCompositeCommand { get { return _AddCompositeCommand; } }

        public DataEntityGraphViewModel(Runtime.DataEntity entity) : base(entity)
        {
            _AddCompositeCommand = new DelegateCommand<Object>(OnAddComposite, CanAddComposite);
            BuildToolbar();
        }

        protected override void Build(Runtime.DataEntity entity)
        {
            // The start node is created expanded, so its Expand Node command is disabled.
            var start = new EntityNode(this.Graph, entity, true);

            this.Graph.AddVertex(start);

            BuildOutgoingEdges(start, entity);
            BuildIncomingEdges(start, entity);
        }

        private void BuildOutgoingEdges(EntityNode source, Runtime.DataEntity fromEntity)
        {
            // Each edge brings its own new nodes; AddVerticesAndEdgeRange adds only those not
            // already present, compared by entity.
            Graph.AddVerticesAndEdgeRange(fromEntity.Associations.Select(a => new EntityEdge(this.Graph, a)));
        }

        private void BuildIncomingEdges(EntityNode source, Runtime.DataEntity toEntity)
        {
            // An entity is yielded once if it has at least one association that targets toEntity.
            var entities = toEntity.Source.Entities.Where(t => t.Associations.Any(f => f.Target == toEntity));
            foreach(var entity in entities)
            {
                var node = new EntityNode(this.Graph, entity);
                if(this.Graph.ContainsVertex(node) == false)
                {
                    this.Graph.AddVertex(node);
                }
                var association = entity.Associations.Where(k => k.Target == toEntity).ToList();
                foreach(var a in association)
                {
                    Graph.AddEdge(new EntityEdge(Graph, a, node, source));
                }
            }
        }

        private void BuildToolbar()
        {
            var ghcmdHelp = new CommandItem<Object>(
                                    Resources.ShowHelpPopup,
                                    AssemblyPackUris.Btn16x16ShowHelpUri,
                                    null,
                                    Resources.ShowHelpPopup,
                                    new DelegateCommand<Object>(OnShowHelpPopup, o => { return true; }), null);
            this.Toolbar.Add(ghcmdHelp);
        }

        private void OnAddComposite(Object current)
        {
            // A graph with a cycle keeps the order its nodes were added in.
            var selected = this.Graph.TopologicalSort().Where(v => v.Properties.Count(p => p.IsChecked) > 0).ToList();
            // The associations come from the edges on shortest paths between every pair of
            // selected nodes. If only A and C are checked and they are linked through B, edges A–B
            // and B–C are both used, while B contributes no properties.
            var newEntity = new Runtime.DataCompositeEntity(String.Format("Join {0}", this.Item.Name), this.Item.Source.Connection.Provider, this.Graph.GetCompletePath(selected).Select(e => e.Association));
            foreach(var v in selected)
            {
                var selectedProperties = v.Properties.Where(p => p.IsChecked);
                foreach(var p in selectedProperties)
                {
                    newEntity.Properties.Add(new Runtime.DataComponentProperty(p.Property));
                }
            }
            // Each run adds a new composite; no earlier one with the same name is looked for.
            this.Item.Source.Entities.Add(newEntity);
            this.Item.Source.Connection.Definitions.Add(new Runtime.UserDefinitionEntity(newEntity));
        }
        
        /// <summary>
        /// The command is always enabled; an empty selection still produces a composite with no
        /// properties and no associations.
        /// </summary>
        private Boolean CanAddComposite(Object current)
        {
            return true;
        }
    }
}
