#region Using Directives


using Framework.Interactivity;
using Framework.Presentation;

using Inject.Modules.Modeler.Integration;
using Inject.Models.Modeler;

#endregion

namespace Inject.Modules.Modeler.Presentation
{
    #region IReferenceListViewModel Interface

    /// <summary>
    /// IReferenceListViewModel interface.
    /// </summary>
    public interface IReferenceListViewModel : IListViewModel<Reference>
    {

        #region Properties

        /// <summary>
        /// Gets toolbar.
        /// </summary>
        CommandItemCollection<object> Toolbar { get; }

        #endregion

    }

    #endregion

}
