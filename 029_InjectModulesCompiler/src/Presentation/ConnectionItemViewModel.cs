using Framework.Presentation;
using Inject.Models.Runtime;
using Inject.Modules.Infrastructure.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// One connection of an application; cut, copy, remove and rename act on it, and removing it
    /// takes it out of its provider.
    /// </summary>
    public class ConnectionItemViewModel : ElementTreeViewItemModel<Connection>
    {
        public override string IconPackUri
        {
            get { return "/Inject.Resources;component/Assets/Images/connection_16x16.png"; }
        }

        public ConnectionItemViewModel(Connection item, ITreeViewItemModel parent)
            : base(item, parent, null, c => c.Provider.Connections.Remove(c))
        {
            BuildContextMenu();
        }
    }
}
