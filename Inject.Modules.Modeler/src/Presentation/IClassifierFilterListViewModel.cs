#region Using Directives


using Framework.Interactivity;
using Framework.Presentation;

using Inject.Modules.Modeler.Integration;
using Inject.Models.Modeler;

#endregion

namespace Inject.Modules.Modeler.Presentation
{
    #region IClassifierFilterListViewModel Interface

    /// <summary>
    /// IClassifierFilterListViewModel interface.
    /// </summary>
    public interface IClassifierFilterListViewModel : IListViewModel<ConditionExpression>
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
