using System.ComponentModel;

using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Localization pane model interface.
    /// </summary>
    public interface ILocalizationPaneModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Pane toolbar interface.
        /// </summary>
        CommandItemCollection<object> Toolbar { get; }
    }
}
