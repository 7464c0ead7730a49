using System.ComponentModel;

using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Integration pane model interface.
    /// </summary>
    public interface IIntegrationHelpPopupModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Pane toolbar interface.
        /// </summary>
        CommandItemCollection<object> Toolbar { get; }

        /// <summary>
        /// Model element selected interface.
        /// </summary>
        object SelectedModelElement { get; }

        /// <summary>
        /// Datasource element selected interface.
        /// </summary>
        object SelectedDataElement { get; }

        /// <summary>
        /// Startup popup visibility interface.
        /// </summary>
        bool ShowStartupPopup { get; set; }
    }
}
