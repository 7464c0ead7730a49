using System.ComponentModel;

using Framework.Interactivity;
using Framework.Presentation;

namespace Inject.Modules.Compiler.Presentation
{
    /// <summary>
    /// Integration panel view model interface.
    /// </summary>
    public interface IIntegrationViewModel : IViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Integration panel name interface.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Integration panel toolbar interface.
        /// </summary>
        CommandItemCollection<object> Toolbar { get; }

        /// <summary>
        /// Integration panel model tree view model interface.
        /// </summary>
        IModelTreeViewModel ModelTreeView { get; }

        /// <summary>
        /// Integration panel data tree view interface.
        /// </summary>
        IConnectionGroupTreeViewModel DataTreeView { get; }

        /// <summary>
        /// Integration panel mapping tree view interface.
        /// </summary>
        IDataMappingTreeViewModel MappingTreeView { get; }

        /// <summary>
        /// Help popup interface.
        /// </summary>
        IIntegrationHelpPopupModel HelpPopup { get; }

        /// <summary>
        /// Set the model filter interface.
        /// </summary>
        bool EnableModelFilter { get; set; }

        /// <summary>
        /// Set the data filter interface.
        /// </summary>
        bool EnableDataFilter { get; set; }

        /// <summary>
        /// Set the help popup visibility interface.
        /// </summary>
        bool ShowHelpPopup { set; get; }
    }
}
