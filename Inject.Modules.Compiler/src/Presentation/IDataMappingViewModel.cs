using System.Windows;
using System.Windows.Input;

namespace Inject.Modules.Compiler.Presentation
{
    using Integration;

    /// <summary>
    /// Data mapping panel view model interface.
    /// </summary>
    public interface IDataMappingViewModel
    {
        /// <summary>
        /// Insert command.
        /// </summary>
        ICommand InsertCommand { get; }

        /// <summary>
        /// Filter command.
        /// </summary>
        ICommand FilterCommand { get; }

        /// <summary>
        /// Search command.
        /// </summary>
        ICommand SearchCommand { get; }
    }
}
