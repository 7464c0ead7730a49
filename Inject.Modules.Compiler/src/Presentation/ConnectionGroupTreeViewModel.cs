/*
 * Builds a flat tree of connection items for one data mapping, covering every connection of every
 * provider in the mapping's application, sorted by name within each provider. The constructor
 * fills it once, and an observer rebuilds it on provider or connection changes, expanding one
 * preferred connection.
 */
using System.Linq;

using Framework.Application.Data;
using Framework.Presentation;

using Inject.Modules.Explorer.Presentation;

using Inject.Models.Runtime;

namespace Inject.Modules.Compiler.Presentation {
    public class ConnectionGroupTreeViewModel : TreeViewModel, IConnectionGroupTreeViewModel {
        public ConnectionGroupTreeViewModel(DataMapping item)
            : base((ITreeViewItemModel)null) {
            // Each matching change reruns InsertChildren on the same item.
            this._Refresh = new AutoRefreshObserver(() => this.InsertChildren(item), e => e is IProvider || e is IConnection, true);
            this.InsertChildren(item);
        }
        private void InsertChildren(DataMapping item) {
            // Clearing first keeps a refresh from duplicating entries.
            if (this.Items.Count > 0) {
                this.Items.Clear();
            }
            var select = this.GetConnectionToSelect(item);
            foreach (var p in item.Application.Providers) {
                foreach (var c in p.Connections.OrderBy(c => c.Name)) {
                    // Every connection's Sources list is emptied before it is wrapped.
                    if (c.Sources.Count > 0) {
                        c.Sources.Clear();
                    }
                    var model = new ConnectionItemViewModel(c, null);
                    this.Items.Add(model);
                    // If no connection is selected, select is null and nothing expands.
                    if(c == select) { model.Expanded = true; }
                }
            }
        }
        private AutoRefreshObserver Refresh {
            get { return this._Refresh; }
        }
        private Connection GetConnectionToSelect(DataMapping item) {
            var providers = item.Application.Providers;
            var connections = providers.SelectMany(p => p.Connections, (p, c) => c).ToList();
            // Prefers the first connection, by Uid, that this mapping's sources use.
            var selected = connections.Where(c => item.Sources.Any(s => s.Connection.Uid == c.Uid)).FirstOrDefault();
            if (selected == null) {
                var mappings = item.Application.Mappings.Where(m => m != item).SelectMany(m => m.Sources, (m, s) => s).ToList();
                // Otherwise takes the first connection no other mapping uses, or null.
                selected = connections.Where(c => !mappings.Any(s => s.Connection.Uid == c.Uid)).FirstOrDefault();
            }
            return selected;
        }

        private readonly AutoRefreshObserver _Refresh;
    }
}
