using System.ComponentModel;

using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Localization tree view item model interface.
    /// </summary>
    public interface ILocalizationTreeViewItemModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Pack URI of the item's icon, read as a string by the view.
        /// </summary>
        string IconPackUri { get; }
    }
}
