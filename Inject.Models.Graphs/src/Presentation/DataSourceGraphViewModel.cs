/*
 * Shows a whole data source: one expanded node per entity and one edge per association. Nodes are
 * built first and stored by entity Uid, so every edge connects the same node instances that are
 * already in the graph.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows;

using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Commands;

using Framework.Presentation;
using Framework.Interactivity;

using Inject.Models.Runtime;
using Inject.Models.Graphs.Properties;

namespace Inject.Models.Graphs.Presentation
{
    public class DataSourceGraphViewModel : SchemaGraphViewModel<DataSource>
    {
        public DataSourceGraphViewModel(DataSource dataSource) : base(dataSource)
        {
            BuildToolbar();
        }

        protected override void Build(DataSource dataSource)
        {
            var nodes = new Dictionary<Guid, EntityNode>();
            foreach(var entity in dataSource.Entities)
            {
                // Dictionary.Add throws ArgumentException if two entities share a Uid.
                nodes.Add(entity.Uid, new EntityNode(this.Graph, entity, true));
            }
            Graph.AddVertexRange(nodes.Values);
            foreach(var entity in dataSource.Entities)
            {
                foreach(var association in entity.Associations)
                {
                    // An association whose source or target is not among this source's entities
                    // throws KeyNotFoundException here.
                    var source = nodes[association.Source.Uid];
                    var target = nodes[association.Target.Uid];
                    Graph.AddEdge(new EntityEdge(Graph, association, source, target));
                }
            }
        }

        private void BuildToolbar()
        {
            // The help command is always executable and only sets ShowHelpPopup to true.
            var ghcmdHelp = new CommandItem<Object>(
                                    Resources.ShowHelpPopup,
                                    AssemblyPackUris.Btn16x16ShowHelpUri,
                                    null,
                                    Resources.ShowHelpPopup,
                                    new DelegateCommand<Object>(OnShowHelpPopup, o => { return true; }), null);
            this.Toolbar.Add(ghcmdHelp);
        }
    }
}
