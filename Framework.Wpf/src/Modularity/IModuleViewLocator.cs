using System.Collections.Generic;


namespace Framework.Modularity
{
    /// <summary>
    /// Provides method to locate module view (view object associated with its view model).
    /// </summary>
    public interface IModuleViewLocator
    {
        /// <summary>
        /// Gets views available to a module.
        /// </summary>
        IEnumerable<System.Lazy<IModuleView, IModuleViewData>> Views { get; set; }
    }
}
