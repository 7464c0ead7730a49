using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;
using Inject.Providers;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One connection of an application; cut, copy, remove and rename act on it, and removing it
    /// takes it out of its provider. Its data sources are read from the provider's schema when it
    /// is first selected or expanded.
    /// </summary>
    public class ConnectionItemViewModel : ElementTreeViewItemModel<Connection>, ILazyLoadingNode
    {
        public bool LoadDummy
        {
            get { return false; }
        }

        public override string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/connection_16x16.png"; }
        }

        public ConnectionItemViewModel(Connection item, ITreeViewItemModel parent)
            : base(item, parent, null, c => c.Provider.Connections.Remove(c))
        {
            BuildContextMenu();
        }

        public bool LoadChildren()
        {
            foreach (DataSource source in DataSourceCollectionProvider.GetCollection(Item))
                InsertChild(new DataSourceItemViewModel(source, this));
            return true;
        }
    }
}
