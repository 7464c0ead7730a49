using System.ComponentModel;

using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Phase tree view item model iterface.
    /// </summary>
    public interface IPhaseTreeViewItemModel : ITreeViewItemModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Get phase icon pack uri.
        /// </summary>
        string IconPackUri { get; }
    }
}
